/*
 * Builds DataTables that summarize design-profile database files, one row per file, from each
 * file's newest organization row, its first model, its database version and its band type.
 * GetAllOrgOrRadioList scans the top-level files of a folder and skips any file whose read throws.
 * GetProfileData does the same for one path but lets exceptions reach the caller. Both start from
 * the empty ten-column table built by CreateProfileDataTable and hand it by ref to
 * FillProfileData, which appends at most one row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelsaVan.BaseData;
using PelsaVan.FilePath;
using PelsaVan.DataRepository;
using System.Data;
using NLog;
using System.IO;

namespace PelsaVan.Business
{
    /// <summary>
    /// 设计档管理数据库访问实现
    /// </summary>
    public class ProfileManageDataRepository
    {
        /// <summary>
        /// 获取所有设计档信息
        /// </summary>
        /// <param name="dbStoreFolder"></param>
        /// <returns></returns>
        public DataTable GetAllOrgOrRadioList(string dbStoreFolder)
        {
            // A missing folder returns null rather than an empty table, so callers must handle
            // both results.
            if (!Directory.Exists(dbStoreFolder))
            {
                return null;
            }

            //新建DataTable用于存储设计档
            DataTable dtFiles = CreateProfileDataTable();

            DirectoryInfo di = new DirectoryInfo(dbStoreFolder);
            FileInfo fi;
            FileInfo[] fis = di.GetFiles();
            foreach (FileInfo item in fis)
            {
                fi = item;
                // String inequality is ordinal and case-sensitive, so only the exact extension
                // ".db" is read.
                if (fi.Extension != ".db")
                    continue;
                try
                {
                    FillProfileData(ref dtFiles, fi.FullName);
                }
                catch
                {
                    // A file that fails to open or query is left out of the result and the scan
                    // goes on.
                    continue;
                }
            }
            return dtFiles;
        }

        public DataTable GetProfileData(string dbPath)
        {
            FileInfo fi = new FileInfo(dbPath);
            DataTable dtFiles = CreateProfileDataTable();
            // A missing file yields the empty table; exceptions from FillProfileData are not
            // caught here.
            if (fi.Exists)
            {
                FillProfileData(ref dtFiles, dbPath);
            }
            return dtFiles;
        }
        
        private void FillProfileData(ref DataTable dtFiles,string dbPath)
        {
            //从tabOrganization_New表中查出本身的uuid(ID),设计档名称（OrgName),创建时间(OrgCreateDate) 
            U4PPSDataRepository uPPSReposit = new U4PPSDataRepository(dbPath);
            // Descending order makes Rows[0] the most recently created organization, and only that
            // row is used.
            string sSQLOrg = "SELECT * FROM tabOrganization_New order by OrgCreateDate desc;";
            DataTable dtOrg = uPPSReposit.ExcDataTable(sSQLOrg);
            if (dtOrg == null || dtOrg.Rows.Count == 0)
            {
                // With no organization row, no profile row is added for this file.
                return;
            }

            //机型
            string sLinkModel = "SELECT Model FROM tabModel";
            string model = "";
            // The model query is guarded, so a failure leaves model as an empty string.
            try
            {
                DataTable dtModel = uPPSReposit.ExcDataTable(sLinkModel);
                if (dtModel != null && dtModel.Rows.Count > 0)
                {
                    model = dtModel.Rows[0]["Model"].ToString();
                }
            }
            catch { }

            string dbVer = "";

            //从tabDBVersion表中查出目前的数据库版本
            string sLinkDBVer = "SELECT * FROM tabDBVersion;";
            // This query is not guarded, so a failure propagates. For example, MainVersion 2 and
            // SubVersion 5 give "2.5".
            DataTable dtDBVer = uPPSReposit.ExcDataTable(sLinkDBVer);
            if (dtDBVer != null && dtDBVer.Rows.Count > 0)
            {
                dbVer = dtDBVer.Rows[0]["MainVersion"] + "." + 
                    dtDBVer.Rows[0]["SubVersion"];
            }

            DataRow dr = dtFiles.NewRow();
            //频段类型叠加
            string bandType = "";
            MfgDataRepository mfgReposit = new MfgDataRepository(dbPath);
            IBaseDataRepository baseReposit = new BaseDataRepository();
            List<RFBandTypeInfo> rfBandTypes = baseReposit.GetAllRFBandTypes();
            RFBandTypeInfo rfFirstBandType = null;
            // "S" uses the first band's name and "D" joins two names, as in "VHF + UHF". Any other
            // code, or a null ProductCode, leaves bandType empty.
            if (mfgReposit.ProductCode != null)
            {
                if (mfgReposit.ProductCode.RFBandSingleDual == "S")
                {
                    rfFirstBandType = rfBandTypes.Find(b => b.ID == mfgReposit.ProductCode.RFFirstBandTypeID);
                    bandType = rfFirstBandType.Name;
                }
                else if (mfgReposit.ProductCode.RFBandSingleDual == "D")
                {
                    rfFirstBandType = rfBandTypes.Find(b => b.ID == mfgReposit.ProductCode.RFFirstBandTypeID);
                    RFBandTypeInfo rfSecondBandType = rfBandTypes.Find(b => b.ID == mfgReposit.ProductCode.RFSecondBandTypeID);

                    bandType = rfFirstBandType.Name;
                    // A second band ID that matches nothing leaves only the first band's name.
                    if (rfSecondBandType != null)
                        bandType += " + " + rfSecondBandType.Name;
                }
            }
            // Databases without a FinishDate column get OrgStep 0 and a DBNull FinishDate.
            if (!dtOrg.Columns.Contains("FinishDate"))
            {
                dr.ItemArray = new Object[] { 
                    dtOrg.Rows[0]["ID"],
                    dtOrg.Rows[0]["OrgID"], 
                    dtOrg.Rows[0]["OrgName"],
                    dtOrg.Rows[0]["OrgCreateDate"],
                    bandType,
                    dbVer,
                    0,
                    dbPath,
                    DBNull.Value,
                    model
                };
                dtFiles.Rows.Add(dr);
            }
            else
            {
                dr.ItemArray = new Object[] { 
                    dtOrg.Rows[0]["ID"],
                    dtOrg.Rows[0]["OrgID"], 
                    dtOrg.Rows[0]["OrgName"],
                    dtOrg.Rows[0]["OrgCreateDate"],
                    bandType,
                    dbVer,
                    dtOrg.Rows[0]["OrgStep"],
                    dbPath,
                    dtOrg.Rows[0]["FinishDate"],
                    model
                };
                dtFiles.Rows.Add(dr);
            }            
        }

        private DataTable CreateProfileDataTable()
        {
            DataTable dtFiles = null;
            dtFiles = new DataTable();

            // The column order fixes the ItemArray positions used in FillProfileData. Columns
            // added by name only are string-typed, so the values are stored as text.
            dtFiles.Columns.Add("ID");//删除时需要用到ID
            dtFiles.Columns.Add("OrgID");
            dtFiles.Columns.Add("OrgName");
            dtFiles.Columns.Add("OrgCreateDate");
            dtFiles.Columns.Add("BandType");
            dtFiles.Columns.Add("OrgDBVersion");
            dtFiles.Columns.Add("OrgStep");
            dtFiles.Columns.Add("DBFileAbsolutePath");
            dtFiles.Columns.Add("FinishDate");
            dtFiles.Columns.Add("Model");

            return dtFiles;
        }
    }
}
