/*
 * Business-layer access to the dispatch-center manual acknowledgement texts and their keep-time
 * setting, all stored in the database file at PathsManagement.DbFileFullPath. Every method opens
 * its own U4PPSDataRepository, and each write runs between BeginTransaction and CommitTransaction.
 * No exception leaves these methods: failures become return values such as false, null, 0 or an
 * empty table. Some methods pass the message out through errMsg, while others write it to
 * ErrorLog.
 */
using System;
using System.Collections.Generic;
using PelsaVan.OrgData;
using System.Data;
using ValnoLiaLog.Log;
using PelsaVan.FilePath;

namespace PelsaVan.Business
{
    public class ManualAckSettingBiz : BizBaze, IManualAckSettingBiz
    {
        /// <summary>
        /// Inserts one record in its own transaction. If anything throws, the exception message
        /// goes to errMsg and the method returns false; on success errMsg is left as the caller
        /// passed it.
        /// </summary>
        public bool AddDispathCenterManualAck(DispathCenterManualAck manualAck, ref string errMsg)
        {
            try
            {
                var repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                repository.BeginTransaction();
                repository.Insert(manualAck);
                repository.CommitTransaction();
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Same pattern as the insert, but calls repository.Update for an existing record.
        /// </summary>
        public bool UpdateDispathCenterManualAck(DispathCenterManualAck manualAck, ref string errMsg)
        {
            try
            {
                var repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                repository.BeginTransaction();
                repository.Update(manualAck);
                repository.CommitTransaction();
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// A null result means the read threw, so callers can tell a failure apart from an empty
        /// list returned by the repository.
        /// </summary>
        public List<DispathCenterManualAck> GetDispathCenterManualAckList()
        {
            try
            {
                var repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                var list = repository.GetDispathCenterManualAckList();
                return list;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The three columns are added before the try so the caller always gets the same schema,
        /// even when the repository throws or has no rows.
        /// </summary>
        public DataTable GetAllDispathCenterManualAck()
        {
            var dtResult = new DataTable();

            dtResult.Columns.Add("RowNo");
            dtResult.Columns.Add("ID");
            dtResult.Columns.Add("Text");
            try
            {
                var repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                var dt = repository.GetAllDispathCenterManualAck();
                if (dt != null && dt.Rows.Count > 0)
                {
                    // RowNo is a 1-based display counter, not a stored value: three source rows
                    // get 1, 2 and 3 in source order.
                    int rowNo = 1;
                    foreach (DataRow row in dt.Rows)
                    {
                        DataRow dr = dtResult.NewRow();
                        dr["RowNo"] = rowNo;
                        // The source column is read as lowercase "id" and copied into the "ID"
                        // column.
                        dr["ID"] = row["id"];
                        dr["Text"] = row["Text"];
                        dtResult.Rows.Add(dr);
                        rowNo++;
                    }
                }

                return dtResult;
            }
            catch (Exception)
            {
                return dtResult;
            }
        }

        /// <summary>
        /// Deletes a single record by its ID, reporting errors through errMsg like the add and
        /// update methods.
        /// </summary>
        public bool DeleteDispathCenterManualAck(int manualAckId, ref string errMsg)
        {
            try
            {
                var repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                repository.BeginTransaction();
                repository.DeleteDispathCenterManualAck(manualAckId);
                repository.CommitTransaction();
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
            return true;
        }

        public DispathCenterManualAck GetDefaultDispathCenterManualAck()
        {
            // The ID is the hash code of a fresh GUID, so it can be any int, including a negative
            // one.
            var defaultManualAck = new DispathCenterManualAck();
            defaultManualAck.ID = System.Guid.NewGuid().GetHashCode();
            defaultManualAck.Text = string.Empty;

            return defaultManualAck;
        }

        /// <summary>
        /// Replaces the whole stored set: all rows are deleted, then each table row is inserted,
        /// inside one transaction. A null table returns true and changes nothing, but an empty
        /// non-null table clears every record.
        /// </summary>
        public bool SaveDispathCenterManualAck(DataTable dtManualAck)
        {
            try
            {
                if (dtManualAck == null)
                    return true;
                var repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                repository.BeginTransaction();
                repository.DeleteDispathCenterManualAck();
                foreach (DataRow row in dtManualAck.Rows)
                {
                    repository.InsertDispathCenterManualAck(row);
                }
                repository.CommitTransaction();
            }
            catch (Exception ex)
            {
                // Unlike the errMsg methods, this one only logs the failure, so the caller sees
                // just false.
                ErrorLog.WriteLog("Save DispathCenter ManualAck Exception:" + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// A return of 0 can mean either a stored keep time of 0 or a failed read.
        /// </summary>
        public int GetManualACKKeepTime()
        {
            try
            {
                var repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                var keepTime = repository.GetManualACKKeepTime();
                return keepTime;
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// Writes the keep time in its own transaction and logs any exception instead of returning
        /// the message.
        /// </summary>
        public bool SaveManualACKKeepTime(int keepTime)
        {
            try
            {
                var repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                repository.BeginTransaction();
                repository.SaveManualACKKeepTime(keepTime);
                repository.CommitTransaction();
            }
            catch (Exception ex)
            {
                ErrorLog.WriteLog("Save DispathCenter Manual ACK KeepTime Exception:" + ex.Message);
                return false;
            }
            return true;
        }

        /// <summary>
        /// As with the keep time, 0 is returned on failure and cannot be told apart from a real
        /// maximum of 0.
        /// </summary>
        public int GetMaxManualAckId()
        {
            try
            {
                var repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                var maxID = repository.GetMaxManualAckId();
                return maxID;
            }
            catch (Exception)
            {
                return 0;
            }
        }
    }
}
