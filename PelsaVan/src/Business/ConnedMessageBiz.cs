/*
 * Business layer for the canned message, text message and voice memo settings in the current
 * profile database. Each call opens a new U4PPSDataRepository on PathsManagement.DbFileFullPath,
 * so calls share only that file and no open connection. Writes run between BeginTransaction and
 * CommitTransaction. Exceptions are turned into a false result, a null, or an error message rather
 * than propagated.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PelsaVan.FilePath;
using PelsaVan.OrgData;

namespace PelsaVan.Business
{
    /// <summary>
    /// The ConnedMessage entity methods and the DataTable-based canned message methods work on the
    /// same data through different repository calls.
    /// </summary>
    public class ConnedMessageBiz : BizBaze, IConnedMessageBiz
    {
        /// <summary>
        /// 添加连接消息
        /// </summary>
        /// <param name="connedMessage">连接消息实体</param>
        /// <param name="errMsg">错误消息</param>
        public bool AddNewConnedMessage(ConnedMessage connedMessage, ref string errMsg)
        {
            // On any exception, the exception message goes into errMsg and the method returns
            // false. CommitTransaction is not reached in that case.
            try
            {
                U4PPSDataRepository repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                repository.BeginTransaction();
                repository.Insert(connedMessage);
                repository.CommitTransaction();
            }
            catch (Exception exc)
            {
                errMsg = exc.Message;
                return false;
            }
            return true;
        }
        /// <summary>
        /// 修改连接消息
        /// </summary>
        /// <param name="connedMessage">连接消息实体</param>
        /// <param name="errMsg">错误消息</param>
        public bool UpdateConnedMessage(ConnedMessage connedMessage, ref string errMsg)
        {
            // Same pattern as AddNewConnedMessage, using the repository's Update for the entity.
            try
            {
                U4PPSDataRepository repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                repository.BeginTransaction();
                repository.Update(connedMessage);
                repository.CommitTransaction();
            }
            catch (Exception exc)
            {
                errMsg = exc.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取连接消息所有实体
        /// </summary>
        /// <returns></returns>
        public List<ConnedMessage> GetAllConnedMessage()
        {
            // Returns null on failure, so callers can tell a failed read from an empty list.
            try
            {
                U4PPSDataRepository repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                List<ConnedMessage> entities = repository.GetAllConnedMessage();
                return entities;
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// The three columns are added before the try, so even on failure the caller gets a usable,
        /// empty grid table.
        /// </summary>
        public DataTable GetAllCannedMessage()
        {
            // 定义表格的每列
            DataTable dt = new DataTable();
            dt.Columns.Add("RowNo");
            dt.Columns.Add("ID");
            dt.Columns.Add("Content");
            try
            {
                U4PPSDataRepository repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                DataTable dtnew = repository.GetAllCannedMessage();
                if (dtnew != null && dtnew.Rows.Count > 0)
                {
                    // RowNo is a 1-based display counter from the current read order, not a stored
                    // value.
                    int indexNo = 1;
                    foreach (DataRow atom in dtnew.Rows)
                    {
                        DataRow nrow = dt.NewRow();
                        nrow["RowNo"] = indexNo;
                        nrow["ID"] = atom["ID"];
                        nrow["Content"] = atom["Content"];
                        dt.Rows.Add(nrow);                     
                        indexNo++;
                    }
                }
                return dt;
            }
            catch (Exception)
            {
                return dt;
            }
        }

        /// <summary>
        /// 删除连接消息
        /// </summary>
        /// <param name="connedMessageID">连接消息的ID</param>
        /// <param name="errMsg">错误消息</param>
        /// <returns></returns>
        public bool DeleteConnedMessage(string connedMessageID, ref string errMsg)
        {
            // Deletes by ID inside a transaction. A failure reports through errMsg and a false
            // result.
            try
            {
                U4PPSDataRepository repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                repository.BeginTransaction();
                repository.DeleteConnedMessage(connedMessageID);
                repository.CommitTransaction();
            }
            catch (Exception exc)
            {
                errMsg = exc.Message;
                return false;
            }
            return true;
        }

        #region IConnedMessageBiz 成员

        /// <summary>
        /// Builds a new unsaved message with a fresh GUID as its ID and empty content. Nothing is
        /// written to the database.
        /// </summary>
        public ConnedMessage GetDefaultConnedMessage()
        {
            return new ConnedMessage() { Id = Guid.NewGuid().ToString(), Content = string.Empty };
        }

        #endregion

        #region Canned Message Method

        /// <summary>
        /// 保存Canned Message
        /// </summary>
        /// <param name="dtCannedMessage"></param>
        /// <returns></returns>
        public bool SaveCannedMessage(DataTable dtCannedMessage)
        {
            try
            {
                // A null table is treated as "nothing to save" and reports success without
                // touching the database.
                if (dtCannedMessage == null)
                {
                    return true;
                }
                U4PPSDataRepository repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                repository.BeginTransaction();
                // Replaces all stored canned messages: every existing row is deleted, then each
                // row of the table is inserted in the same transaction. An empty table therefore
                // clears them all.
                repository.DeleteCannedMessage();
                foreach (DataRow atom in dtCannedMessage.Rows)
                {
                    repository.InsertCannedMessage(atom);
                }
                repository.CommitTransaction();               
            }
            catch (Exception exc)
            {
                // Failures are logged instead of returned as text, and the caller sees only false.
                ValnoLiaLog.Log.ErrorLog.WriteLog("Save Canned Message Exception:" + exc.Message);
                return false;
            }
            return true;
        }

        #endregion

        #region Text Messages and Voice Memo Method

        /// <summary>
        /// 获取Text Messages
        /// </summary>
        /// <returns></returns>
        public TextMessage GetTextMessage()
        {
            try
            {
                U4PPSDataRepository repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Any exception, including failure to open the database, gives null.
                return repository.GetTextMessage();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获取voice memo Setting
        /// </summary>
        /// <returns></returns>
        public VoiceMemoSetting GetVoiceMemoSetting()
        {
            try
            {
                U4PPSDataRepository repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Any exception gives null, as with GetTextMessage.
                return repository.GetVoiceMemoSetting();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 保存textMessage
        /// </summary>
        /// <param name="textMessage"></param>
        /// <returns></returns>
        public bool SaveTextMessage(TextMessage textMessage)
        {
            try
            {              
                U4PPSDataRepository repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Returns the repository's own result. An exception becomes false.
                return repository.SaveTextMessage(textMessage); 
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 保存voice memo Setting
        /// </summary>
        /// <param name="voiceMemoSetting"></param>
        /// <returns></returns>
        public bool SaveVoiceMemoSetting(VoiceMemoSetting voiceMemoSetting)
        {
            try
            {
                U4PPSDataRepository repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Returns the repository's own result. An exception becomes false.
                return repository.SaveVoiceMemoSetting(voiceMemoSetting);
            }
            catch
            {
                return false;
            }
        }

        #endregion
    }
}
