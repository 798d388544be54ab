/*
 * Converts an existing profile database to another radio model. The old profile is added as a new
 * working profile and the model's MFG and BSS databases are copied in. The protocols in the given
 * list are then deleted, and stored frequencies are forced into the new model's bands.
 * convertToNewProfile runs these steps in that fixed order, and updateModel reads the profile back
 * from PathsManagement.DbFileFullPath, the same path copyToNewProfile returns. The frequency fixes
 * are built as SQL text by three helpers and run as one script. isProfileKnobUsingProtocl
 * separately reports whether protocols in a list are still referenced by a profile.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelsaVan.Business.OrgBusiness;
using PelsaVan.SignalingStandard;
using PelsaVan.BaseData;
using System.Data;
using PelsaVan.Utility;
using PelsaVan.ZoneData;
using PelsaVan.FilePath;
using System.IO;

namespace PelsaVan.Business
{
    /// <summary>
    /// U4WinCPS V07.05.27 新增
    /// </summary>
    public class ConvertProfile
    {
        /// <summary>
        /// V07.05.27 将数据做相应的转换到新的profile 文件
        /// </summary>
        public static bool convertToNewProfile(string orgDBFullPath, string newModelNumber, List<ProtocolType> diffProtoclList, out string newDBFullPath)
        {
            // Returns false only when copying the profile fails; exceptions from the model,
            // protocol and frequency steps are not caught here and reach the caller after any
            // earlier steps have already been applied.
            newDBFullPath = null;
            // 先将旧的数据库拷贝到新的数据库
            if (!copyToNewProfile(orgDBFullPath, out newDBFullPath))
            {
                return false;
            }

            // 拷贝数据库文件到新的数据库，注意Db文件的机种机型型番
            updateModel(newDBFullPath, newModelNumber);
            // 更新Protocol数据表
            updateProtocol(newDBFullPath, diffProtoclList);
            // 更新频率
            updateFreq(newDBFullPath, newModelNumber);
            return true;
        }

        /// <summary>
        /// V07.05.29 拷贝profile到产品的工作目录下面
        /// </summary>
        /// <param name="orgDBFullPath"></param>
        /// <param name="newDBFullPath"></param>
        /// <returns></returns>
        public static bool copyToNewProfile(string orgDBFullPath,out string newDBFullPath)
        {
            newDBFullPath = null;
            IProfileManagerBiz proflieManager = new ProfileManagerBiz();
            IOrganizationBiz org = new OrganizationBiz();
            string errMsg = null;
            //V07.05.27 2012/10/24 BUG修改 USED==>ADD
            if (!proflieManager.AddNewProfile(3, orgDBFullPath, org, ref errMsg))
            {
                return false;
            }

            // The out path is whatever PathsManagement.DbFileFullPath holds once AddNewProfile has
            // returned true; on failure it stays null and false is returned.
            newDBFullPath = PathsManagement.DbFileFullPath;
            return true;
        }

        /// <summary>
        /// V07.05.29 切换CPS机种基础数据
        /// </summary>
        /// <param name="newDBFullPath"></param>
        /// <param name="modelNumber"></param>
        private static void updateModel(string newDBFullPath, string modelNumber)
        {
            // Profile 机种机型的切换没有必要强制要求CPS一定要联机，因为这时候不会向Radio写入任何参数。
            ModelNumberInfo modelInfo = InitSet.Instance.AllEnableModelNumbers.Find(m => m.ModelNumber == modelNumber);
            // The model must be among InitSet.Instance.AllEnableModelNumbers; a missing model, or
            // a missing MFG or BSS file in its DBFolderName, throws before anything is copied.
            if (modelInfo == null)
                throw new Exception(string.Format("Not Found DataBase Folder of Model {0} ", modelNumber));

            // Paths are joined with a single backslash, so DBFolderName is expected without a
            // trailing separator.
            string mfgSourceFile = modelInfo.DBFolderName + "\\" + PathsManagement.DB_U4MFG_Name;
            if (!File.Exists(mfgSourceFile))
                throw new Exception("Not Found MFG DataBase in Model Folder");

            string bssSourceFile = modelInfo.DBFolderName + "\\" + PathsManagement.DB_U4BSS_Name;

            if (!File.Exists(bssSourceFile))
                throw new Exception("Not Found BSS DataBase in Model Folder");

            // 拷贝机种数据库文件
            IOrganizationBiz bizOrg = new OrganizationBiz();

            // If either copy fails, the method throws an exception and the profile info is
            // not refreshed.
            if (!bizOrg.CopyMfgDB(mfgSourceFile)) { throw new Exception("Copy MFG DataBase Failed"); }
            if (!bizOrg.CopyBssDB(bssSourceFile)) { throw new Exception("Copy BSS DataBase Failed"); }

            // 刷新Profile参数
            ProfileManagerBiz proflieManager = new ProfileManagerBiz();
            // Profile info is reread from PathsManagement.DbFileFullPath rather than the
            // newDBFullPath argument, and handed to InitSet.Instance.UpdateProfile only after both
            // copies have succeeded.
            ProfileInfo profileInfo = proflieManager.GetProfileInfo(PathsManagement.DbFileFullPath);
            InitSet.Instance.UpdateProfile(profileInfo);
            return;
        }


        /// <summary>
        /// 更新所有频率参数
        /// </summary>
        /// <param name="newDBFullPath"></param>
        /// <param name="modelNumber"></param>
        private static void updateFreq(string newDBFullPath, string modelNumber)
        {
            // The model number is right-padded with '0' to 40 characters, e.g. a 10-character
            // number gets 30 trailing zeros; a number already 40 or more characters long is left
            // unchanged.
            ModelNumberCode modelCode = new ModelNumberCode(modelNumber.PadRight(40, '0'));
            ProfileManagerBiz proflieManager = new ProfileManagerBiz();
            InitSet.RFBandType bandType = InitSet.RFBandType.Single;
            RFBandTypeInfo firstBandInfo = null;
            RFBandTypeInfo secondBandInfo = null;

            // 拿到新机型的频率范围
            proflieManager.GetRFBandTypeConfig(modelCode, out bandType, out firstBandInfo, out secondBandInfo);

            string sql = "";
            // Each helper reads the rows as they stand now in newDBFullPath and only returns
            // UPDATE text, so none of them sees the others' changes until the combined script
            // runs.
            sql += updateConvertionFreqList(newDBFullPath, bandType, firstBandInfo, secondBandInfo);
            sql += updateTrunkingFreqList(newDBFullPath, bandType, firstBandInfo, secondBandInfo);
            sql += updateFreeScanFreqList(newDBFullPath, bandType, firstBandInfo, secondBandInfo);
          
            // All updates run as one SQLite script inside a single BEGIN/COMMIT, so they are
            // applied together. Any exception from running it is passed on to the caller.
            sql = "BEGIN;" + sql + "COMMIT;";
            U4PPSDataRepository u4ppsdb = new U4PPSDataRepository(newDBFullPath);
            u4ppsdb.ExeNonQuery(sql);
        }

        /// <summary>
        /// 更新频道表频率
        /// </summary>
        /// <param name="newDBFullPath"></param>
        /// <returns></returns>
        private static string updateConvertionFreqList(string newDBFullPath, InitSet.RFBandType bandType, RFBandTypeInfo firstBandInfo, RFBandTypeInfo secondBandInfo)
        {
            U4PPSDataRepository u4ppsdb = new U4PPSDataRepository(newDBFullPath);
            DataTable dt = u4ppsdb.GetConvFreq();
            string sql = "";
            // Columns are read by position: 0 is the FreqID key, 2 the direction flag, 3 RxFreq
            // and 4 TxFreq, matching the UPDATE below, so the GetConvFreq column order must stay
            // fixed.
            foreach (DataRow row in dt.Rows)
            {
                int rxFreq = convertRxFreqByRange(Convert.ToInt32(row[3].ToString()), bandType, firstBandInfo, secondBandInfo);
                int txFreq = convertTxFreqByRange(Convert.ToInt32(row[4].ToString()), bandType, firstBandInfo, secondBandInfo);

                int direction = Convert.ToInt32(row[2].ToString());

                // When the direction flag is 1 and both frequencies are equal after clamping, Tx
                // is moved 12500 above Rx. Example: if Rx and Tx are both out of range, both fall
                // back to the same first-range MinFreq M, so Tx becomes M + 12500; that result is
                // not checked against the bands again.
                if (direction == 1 && txFreq == rxFreq)
                {
                    txFreq = rxFreq + 12500;
                }

                // Numbers are formatted straight into the statement; only the text key goes
                // through escapeSqlText.
                sql += string.Format("update tabConvFreqList set RxFreq = {0}, TxFreq = {1} where FreqID = '{2}';", rxFreq,txFreq,escapeSqlText(row[0].ToString())) + Environment.NewLine;
            }

            return sql;
        }

        /// <summary>
        /// 更新SmartTrunking频道表的频率
        /// </summary>
        /// <param name="newDBFullPath"></param>
        /// <returns></returns>
        private static string updateTrunkingFreqList(string newDBFullPath, InitSet.RFBandType bandType, RFBandTypeInfo firstBandInfo, RFBandTypeInfo secondBandInfo)
        {
            U4PPSDataRepository u4ppsdb = new U4PPSDataRepository(newDBFullPath);
            DataTable dt = u4ppsdb.GetP25TControlCH();
            string sql = "";
            foreach (DataRow row in dt.Rows)
            {
                // Control channels: column 0 is the trunking ID, 1 the channel ID and 2 the Rx
                // frequency; Tx is always set equal to the clamped Rx, whatever it held before.
                int rxFreq = convertRxFreqByRange(Convert.ToInt32(row[2].ToString()), bandType, firstBandInfo, secondBandInfo);
                int txFreq = rxFreq;
                sql += string.Format("update tabP25TrunkingControlCH set RxFreq = {0}, TxFreq = {1} where P25TrunkingID = '{2}' and ID = {3};"
                    , rxFreq, txFreq,escapeSqlText(row[0].ToString()), Convert.ToInt32(row[1].ToString())) + Environment.NewLine;
            }

            DataTable dt0 = u4ppsdb.GetP25TrunkingSystem();

            foreach (DataRow row in dt0.Rows)
            {
                // Each of the three ranges defaults to 0, so a range whose start column is empty
                // (a database null reads as an empty string through ToString) is written back as 0
                // to 0.
                int sfreq1=0,efreq1=0,sfreq2=0,efreq2=0,sfreq3=0,efreq3=0;

                // Only the start column is tested; the matching end column (9, 12 or 15) is
                // converted with Convert.ToInt32, which throws on an empty string.
                if (!string.IsNullOrEmpty( row[8].ToString()))
                {
                    // Start and end are clamped independently with the Rx ranges, so an
                    // out-of-range start can jump to the fallback MinFreq while an in-range end
                    // keeps its value.
                    sfreq1 = convertRxFreqByRange(Convert.ToInt32(row[8].ToString()), bandType, firstBandInfo, secondBandInfo);
                    efreq1 = convertRxFreqByRange(Convert.ToInt32(row[9].ToString()), bandType, firstBandInfo, secondBandInfo);
                }
                
                if (!string.IsNullOrEmpty( row[11].ToString()))
                {
                    sfreq2 = convertRxFreqByRange(Convert.ToInt32(row[11].ToString()), bandType, firstBandInfo, secondBandInfo);
                    efreq2 = convertRxFreqByRange(Convert.ToInt32(row[12].ToString()), bandType, firstBandInfo, secondBandInfo);
                }

                if (!string.IsNullOrEmpty( row[14].ToString()))
                {
                    sfreq3 = convertRxFreqByRange(Convert.ToInt32(row[14].ToString()), bandType, firstBandInfo, secondBandInfo);
                    efreq3 = convertRxFreqByRange(Convert.ToInt32(row[15].ToString()), bandType, firstBandInfo, secondBandInfo);
                }

                sql += string.Format("update tabP25TrunkingSystem set StartFreqOfRange1={0},EndFreqOfRange1={1},StartFreqOfRange2={2},EndFreqOfRange2={3}, StartFreqOfRange3={4},EndFreqOfRange3={5} where id = '{6}';"
                   , sfreq1, efreq1,
                   sfreq2, efreq2, sfreq3, efreq3,escapeSqlText(row[0].ToString()) ) + Environment.NewLine;                           
            }
            return sql;
        }

        /// <summary>
        /// 更新自由扫描频率参数
        /// </summary>
        /// <param name="newDBFullPath"></param>
        /// <returns></returns>
        private static string updateFreeScanFreqList(string newDBFullPath, InitSet.RFBandType bandType, RFBandTypeInfo firstBandInfo, RFBandTypeInfo secondBandInfo)
        {
            U4PPSDataRepository u4ppsdb = new U4PPSDataRepository(newDBFullPath);
            List<AllBandScanBandParam> allBandList  = u4ppsdb.GetAllAllBandScanBandParamList();
            string sql = "";
            foreach (AllBandScanBandParam scanBand in allBandList)
            {
                // Scan band ends are clamped one at a time with the Rx ranges, as with the
                // trunking system ranges.
                int startFreq = convertRxFreqByRange(scanBand.StartFreq, bandType, firstBandInfo, secondBandInfo);
                int endFreq = convertRxFreqByRange(scanBand.EndFreq, bandType, firstBandInfo, secondBandInfo);

                // Rows are keyed by ChannelID, as escaped text, together with SeqNo.
                sql += string.Format("update tabAllBandScanBandParam set StartFreq = {0}, EndFreq = {1} where ChannelID = '{2}' and SeqNo = {3};"
                    ,startFreq,endFreq,escapeSqlText(Convert.ToString(scanBand.ChannelID)),scanBand.SeqNo) + Environment.NewLine;
            }

            return sql;
        }

        /// <summary>
        /// 更新Protocol数据表
        /// </summary>
        /// <param name="newDBFullPath"></param>
        /// <param name="diffProtoclList"></param>
        private static void updateProtocol(string newDBFullPath, List<ProtocolType> diffProtoclList)
        {
            U4PPSDataRepository u4ppsdb = new U4PPSDataRepository(newDBFullPath);
            // Deleting the listed protocols is left entirely to the repository's DeleteProtocol;
            // an exception there propagates out of convertToNewProfile.
            u4ppsdb.DeleteProtocol(diffProtoclList);
        }

        /// <summary>
        /// 通过频率范围来限定实际的Rx频率
        /// </summary>
        /// <param name="freq"></param>
        /// <returns></returns>
        private static int convertRxFreqByRange(int freq, InitSet.RFBandType bandType, RFBandTypeInfo firstBandInfo, RFBandTypeInfo secondBandInfo)
        {
            List<RFBandTypeInfo> bandInfoList = new List<RFBandTypeInfo>();

            // Single uses only firstBandInfo; any other band type also adds secondBandInfo, which
            // must then be non-null or the loop below throws.
            if(bandType==InitSet.RFBandType.Single)
            {
                bandInfoList.Add(firstBandInfo);
            }
            else
            {
                bandInfoList.Add(firstBandInfo);
                bandInfoList.Add(secondBandInfo);
            }

            bool isInRange = false;

            foreach (RFBandTypeInfo bandType0 in bandInfoList)
            {
                foreach (RFBandRange range in bandType0.BandRanges)
                {
                    // Only ranges with RxTx == 0 are tested here, with inclusive bounds; the break
                    // leaves just the inner loop, but isInRange stays true, so the result is the
                    // same.
                    if (range.RxTx == 0)
                    {
                        if (freq >= range.MinFreq && freq <= range.MaxFreq)
                        {
                            isInRange = true;
                            break;
                        }                       
                    }                    
                }
            }

            if (!isInRange)
            {
                // Out-of-range values fall back to the minimum of the first band's first range,
                // whether or not that range is an Rx range. Example: with a first range of 400000
                // to 470000, 380000 becomes 400000 and 450000 is kept.
                return firstBandInfo.BandRanges[0].MinFreq;
            }

            return freq;
        }

        /// <summary>
        /// 通过频率范围来限定实际的Tx频率
        /// </summary>
        /// <param name="freq"></param>
        /// <returns></returns>
        private static int convertTxFreqByRange(int freq, InitSet.RFBandType bandType, RFBandTypeInfo firstBandInfo, RFBandTypeInfo secondBandInfo)
        {
            List<RFBandTypeInfo> bandInfoList = new List<RFBandTypeInfo>();

            if (bandType == InitSet.RFBandType.Single)
            {
                bandInfoList.Add(firstBandInfo);
            }
            else
            {
                bandInfoList.Add(firstBandInfo);
                bandInfoList.Add(secondBandInfo);
            }

            bool isInRange = false;

            // Same search as convertRxFreqByRange, but only ranges with RxTx == 1 are tested.
            foreach (RFBandTypeInfo bandType0 in bandInfoList)
            {
                foreach (RFBandRange range in bandType0.BandRanges)
                {
                    if (range.RxTx == 1)
                    {
                        if (freq >= range.MinFreq && freq <= range.MaxFreq)
                        {
                            isInRange = true;
                            break;
                        }
                    }
                }
            }

            if (!isInRange)
            {
                // Same fallback as the Rx version, so an out-of-range Rx and Tx land on the
                // identical value, the case the direction check in updateConvertionFreqList
                // separates by 12500.
                return firstBandInfo.BandRanges[0].MinFreq;
            }

            return freq;
        }

        /// <summary>
        /// 转义SQL文本中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string escapeSqlText(string value)
        {
            // Doubling single quotes lets a key such as a'b sit inside a quoted literal as a''b;
            // null stays null.
            return value == null ? null : value.Replace("'", "''");
        }

        /// <summary>
        /// 转换profile后，判断是否删除协议已经启用，有道提示
        /// </summary>
        /// <param name="newDBFullPath"></param>
        /// <param name="protocolList"></param>
        /// <returns></returns>
        public static bool isProfileKnobUsingProtocl(string newDBFullPath, List<ProtocolType> protocolList)
        {
            // An empty list returns false before any query, which also keeps the IN lists built
            // below from being empty.
            if (protocolList.Count == 0)
                return false;

            U4PPSDataRepository u4ppsdb = new U4PPSDataRepository(newDBFullPath);  

            List<string> protocolSettingIDList = new List<string>(); //协议表的id
            // Protocol enum values are joined as integers, e.g. a list holding the values 2 and 9
            // gives "2,9".
            string tempProto = Convert.ToInt32(protocolList[0]).ToString();
            for (int i = 1; i < protocolList.Count; i++)
            {
                tempProto += "," + Convert.ToInt32(protocolList[i]).ToString();
            }
            string sql = string.Format("select ID from tabProtocolSetting where ProtocolType in ({0});", tempProto);
            DataTable dtOnOff = u4ppsdb.ExcDataTable(sql);
            foreach (DataRow row in dtOnOff.Rows)
            {
                protocolSettingIDList.Add(escapeSqlText(row[0].ToString()));
            }
            // With no matching setting rows the list becomes '' so the IN clause stays valid SQL;
            // it then matches only rows whose ProtocolSettingID is the empty string.
            string tempProtoID = protocolSettingIDList.Count > 0 ? "'" + protocolSettingIDList[0] + "'" : "''";
            for (int i = 1; i < protocolSettingIDList.Count; i++)
            {
                tempProtoID += ",'" + protocolSettingIDList[i]+ "'";
            }
            sql = string.Format("select ZoneID from tabSingleConvCHKnob where ProtocolSettingID in ({0});", tempProtoID);
            dtOnOff = u4ppsdb.ExcDataTable(sql);
            // Any zone knob or advanced channel group that points at one of these settings counts
            // as use, and the first hit returns true.
            if (dtOnOff.Rows.Count > 0)
            {
                return true;
            }
            sql = string.Format("select channelId from tabAdvancedChannelGroup where ProtocolSettingID in ({0});", tempProtoID);
            dtOnOff = u4ppsdb.ExcDataTable(sql);
            if (dtOnOff.Rows.Count > 0)
            {
                return true;
            }
            // This is a character test on the joined text, so it is true whenever any listed
            // value's digits contain a 9; then any row at all in tabP25TrunkingSystemKnob counts
            // as use.
            if (tempProto.Contains('9'))
            {
                sql = string.Format("select ZoneID from tabP25TrunkingSystemKnob;");
                dtOnOff = u4ppsdb.ExcDataTable(sql);
                if (dtOnOff.Rows.Count > 0)
                {
                    return true;
                }
            }
            // An all-band scan entry counts only when its OnOff is 1 and its ProtocolType is in
            // the list; if nothing matched in any query, false is returned.
            sql = string.Format("select ChannelID from tabAllBandScanProtocolParam where OnOff = 1 and ProtocolType in ({0});", tempProto);
            dtOnOff = u4ppsdb.ExcDataTable(sql);
            if (dtOnOff.Rows.Count > 0)
            {
                return true;
            }
            return false;
        }
    }
}
