/*
 * Static helpers for a radio programming tool. They turn stored numeric codes into display names,
 * and several methods convert the same pair of value sets in both directions. Other methods read
 * which radio type is current from InitSet and read the band configuration. The class also builds
 * the SQLite script that adds missing tables, checks Rx/Tx frequencies against the configured
 * bands, and reads per-model function flags from the BSS_G4A.db file of a model. Each method
 * stands alone and keeps no state between calls.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Configuration;
using System.Reflection;
using System.Windows.Forms;
using System.Data;
using PelsaVan.BaseData;
using System.IO;
using PelsaVan.FilePath;
using PelsaVan.BusinessData;
using RenleVik.Properties;

namespace PelsaVan.Business
{
    /// <summary>
    /// Every member is static and reads the shared InitSet.Instance singleton or a database file on
    /// each call, so results follow the current radio type and login.
    /// </summary>
    public class Common
    {
        /// <summary>
        /// Reads the IsUsedByArmy application setting. If the key is missing, the indexer yields
        /// null and ToString throws. The catch then returns the default "0", so callers always get
        /// a string.
        /// </summary>
        public static string GetTalkAroundType()
        {
            string _telkAroundType = "0";
            try
            {
                _telkAroundType = ConfigurationManager.AppSettings["IsUsedByArmy"].ToString();
            }
            catch
            {
                return _telkAroundType;
            }
            return _telkAroundType;
        }

        /// <summary>
        /// Maps a protocol code to its long display name. The P25 sub-mode codes 801–803 share the
        /// "P25 Conventional" name with 8, and 901–903 share "P25 Trunking" with 9. Any code not
        /// listed returns an empty string.
        /// </summary>
        public static string GetProtocol(int protocolType)
        {
            string strProtocol = "";
            switch (protocolType)
            {
                case -1://无DTMF模式

                    // Code -1 takes its text from the LKeyU4.P_40_None property, not from a
                    // literal.
                    strProtocol = LKeyU4.P_40_None;
                    break;
                case 0://SQ或CTCSS

                    strProtocol = "CSQ";
                    break;
                case 1://2-Tone模式

                    strProtocol = "2-Tone";
                    break;
                case 2: //5-Tone模式

                    strProtocol = "5-Tone";
                    break;
                case 3://ARDS模式

                    strProtocol = "ARDS";
                    break;
                case 4://DMR模式

                    strProtocol = "DMR";
                    break;
                case 5://MDC1200模式

                    strProtocol = "MDC1200";
                    break;
                case 6://DTMF模式

                    strProtocol = "DTMF";
                    break;
                case 7://DVOA模式

                    strProtocol = "DVOA";
                    break;
                // Cases 8, 801, 802 and 803 fall through with no statements to the single
                // assignment below.
                case 8://P25ConvLoss模式

                case 801://CAI_PHASE1_CONV_RX_UNIT_TRUNC模式

                case 802://CAI_PHASE1_CONV_FULL模式

                case 803://CAI_PHASE1_CONV_RX_UNIT模式

                    strProtocol = "P25 Conventional";
                    break;
                case 9://P25ConvTrunc模式

                case 901://CAI_PHASE1_TRUNKED_FULL模式

                case 902://CAI_PHASE1_TRUNKED_RX_UNIT_TRUNC模式

                case 903://CAI_PHASE1_TRUNKED_RX_UNIT模式

                    strProtocol = "P25 Trunking";
                    break;
            }
            return strProtocol;
        }

        /// <summary>
        /// Short-name counterpart of GetProtocol. It differs by mapping only 8 and 9 for P25, so
        /// 801–803 and 901–903 return an empty string here, and by shortening several names.
        /// </summary>
        public static string GetProtocolShortName(int protocolType)
        {
            string strProtocol = "";
            switch (protocolType)
            {
                case -1://无DTMF模式

                    strProtocol = LKeyU4.P_40_None;
                    break;
                case 0://SQ或CTCSS

                    strProtocol = "CSQ";
                    break;
                case 1://2-Tone模式

                    strProtocol = "2Tone";
                    break;
                case 2: //5-Tone模式

                    strProtocol = "5Tone";
                    break;
                case 3://ARDS模式

                    strProtocol = "ARDS";
                    break;
                case 4://DMR模式

                    strProtocol = "DMR";
                    break;
                case 5://MDC1200模式

                    strProtocol = "MDC";
                    break;
                case 6://DTMF模式

                    strProtocol = "DTMF";
                    break;
                case 7://DVOA模式

                    strProtocol = "DVOA";
                    break;
                case 8://P25ConvLoss模式

                    strProtocol = "P25";
                    break;
                case 9://P25ConvTrunc模式

                    strProtocol = "P25T";
                    break;
            }
            return strProtocol;
        }

        /// <summary>
        /// Takes a one-based power level. For example, 2 gives power_switch[1], which is "Mid
        /// Power". On a U4, a level outside 1..3 makes the dictionary indexer throw
        /// KeyNotFoundException.
        /// </summary>
        public static string GetTxPower(int txPowerLever)
        {
            // The table is filled only for the U4 radio type; for any other type it stays null and
            // no power name is given, as GetTxPowerLever gives none for a level it does not know.
            Dictionary<int, string> power_switch = null;

            if (InitSet.Instance.CurrentRadioType == PelsaVan.Config.RadioType.U4)
            {
                power_switch = new Dictionary<int, string>();
                power_switch.Add(0, "Low Power");
                power_switch.Add(1, "Mid Power");
                power_switch.Add(2, "High Power");
            }
            // Subtracting 1 is what makes this one-based, while GetTxPowerLever takes the same
            // names zero-based.
            return power_switch == null ? "" : power_switch[txPowerLever - 1];
        }

        /// <summary>
        /// Maps the tone type to CTCSS for 1 and CDCSS for 2. Any other value gives an empty
        /// string.
        /// </summary>
        public static string GetSa(int saType)
        {
            string strSa = "";
            switch (saType)
            {
                case 1:

                    strSa = "CTCSS";
                    break;
                case 2:

                    strSa = "CDCSS";
                    break;
            }

            return strSa;
        }

        /// <summary>
        /// Codes are not in ascending bandwidth order: 3 means 20 KHz and comes after 25 KHz at
        /// code 2. Unknown codes give an empty string.
        /// </summary>
        public static string GetBandWide(int bandWideType)
        {
            string strWide = "";
            switch (bandWideType)
            {
                case 0:
                    strWide = "6.25 KHz";
                    break;
                case 1:
                    strWide = "12.5 KHz";
                    break;
                case 2:
                    strWide = "25 KHz";
                    break;
                case 3:
                    strWide = "20 KHz";
                    break;
            }
            return strWide;
        }

        /// <summary>
        /// 判断Radio通道设置带宽选择是否支持20KHz
        /// </summary>
        /// <returns></returns>
        public static bool show20KHz()
        {
            // On a U4, 20 KHz is offered when any configured band is UHF1, UHF2 or UHF3. Single
            // checks only the first band, and Dual checks both. A band type that is neither falls
            // through to false. A G4 always allows it, and every other radio type never does.
            if (InitSet.Instance.CurrentRadioType == PelsaVan.Config.RadioType.U4)
            {
                IProfileManagerBiz svr = new ProfileManagerBiz();

                InitSet.RFBandType bandType = InitSet.RFBandType.Single;
                RFBandTypeInfo firstBandTypeInfo = null;
                RFBandTypeInfo secondBandTypeInfo = null;
                // Reads the band type and the one or two band infos from the profile, so the
                // answer follows the current profile each time it is called.
                svr.GetRFBandTypeConfig(out bandType, out firstBandTypeInfo, out secondBandTypeInfo);
                if (bandType == InitSet.RFBandType.Single)
                {
                    if (firstBandTypeInfo.ID == (int)RFTypeEnum.UHF1 || firstBandTypeInfo.ID == (int)RFTypeEnum.UHF2 || firstBandTypeInfo.ID == (int)RFTypeEnum.UHF3)
                    {
                        return true;
                    }
                    return false;
                }
                else if (bandType == InitSet.RFBandType.Dual)
                {
                    if (firstBandTypeInfo.ID == (int)RFTypeEnum.UHF1 || firstBandTypeInfo.ID == (int)RFTypeEnum.UHF2 || firstBandTypeInfo.ID == (int)RFTypeEnum.UHF3
                        || secondBandTypeInfo.ID == (int)RFTypeEnum.UHF1 || secondBandTypeInfo.ID == (int)RFTypeEnum.UHF2 || secondBandTypeInfo.ID == (int)RFTypeEnum.UHF3)
                    {
                        return true;
                    }
                    return false;
                }
            }
            else if (InitSet.Instance.CurrentRadioType == PelsaVan.Config.RadioType.G4)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// True for U4 and G4 radio types and false for any other.
        /// </summary>
        public static bool isSupportCap()
        {
            if (InitSet.Instance.CurrentRadioType == PelsaVan.Config.RadioType.U4)
            {
                return true;
            }
            else if (InitSet.Instance.CurrentRadioType == PelsaVan.Config.RadioType.G4)
            {
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Zero-based power level: 0, 1 and 2 give Low, Mid and High, and any other value gives an
        /// empty string.
        /// </summary>
        public static string GetTxPowerLever(int txPowerLever)
        {
            string strTxPowerLever = "";
            switch (txPowerLever)
            {
                case 0:
                    strTxPowerLever = "Low Power";
                    break;
                case 1:
                    strTxPowerLever = "Mid Power";
                    break;
                case 2:
                    strTxPowerLever = "High Power";
                    break;
                default: break;
            }
            return strTxPowerLever;
        }

        /// <summary>
        /// Converts in both directions with one switch. The stored values 6, 12 and 18 become
        /// indexes 0, 1 and 2, and indexes 0, 1 and 2 become 6, 12 and 18. For example, 12 returns
        /// 1 and 1 returns 12. This only works because the two sets do not overlap. Values 3–5 and
        /// anything unlisted return 0.
        /// </summary>
        public static int GetAudioSquelch(int intAudiosquelch)
        {
            int intIndex = 0;

            switch (intAudiosquelch)
            {
                case 6:
                    intIndex = 0;
                    break;
                case 12:
                    intIndex = 1;
                    break;
                case 18:
                    intIndex = 2;
                    break;
                case 0:
                    intIndex = 6;
                    break;
                case 1:
                    intIndex = 12;
                    break;
                case 2:
                    intIndex = 18;
                    break;
                case 3:
                    break;
                case 4:
                    break;
                case 5:
                    break;
            }
            return intIndex;
        }

        /// <summary>
        /// The three separate ifs test exact width and height pairs. An unmatched pair keeps the
        /// initial 0, which is the same index as 200×140.
        /// </summary>
        public static int GetResolutionIndex(int intResolutionX, int intResolutionY)
        {
            int intIndex = 0;

            if ((intResolutionX == 200) && (intResolutionY == 140))
            {
                intIndex = 0;

            }
            if ((intResolutionX == 400) && (intResolutionY == 280))
            {
                intIndex = 1;
            }
            if ((intResolutionX == 800) && (intResolutionY == 560))
            {
                intIndex = 2;
            }
            return intIndex;
        }
        /// <summary>
        /// Inverse of GetResolutionIndex. An index other than 0–2 leaves the Point at its default
        /// of (0, 0).
        /// </summary>
        public static System.Drawing.Point GetResolution(int intIndex)
        {
            System.Drawing.Point point = new System.Drawing.Point();

            switch (intIndex)
            {
                case 0:
                    point.X = 200;
                    point.Y = 140;
                    break;
                case 1:
                    point.X = 400;
                    point.Y = 280;
                    break;
                case 2:
                    point.X = 800;
                    point.Y = 560;
                    break;
            }
            return point;
        }

        /// <summary>
        /// Two-way mapping like GetAudioSquelch. Codes 0–3 become 10, 15, 17 and 20, and those
        /// values map back to 0–3. So 17 returns 2, while 16 or any unlisted value returns 0.
        /// </summary>
        public static int GetDigitalIndex(int intDigital)
        {
            int intMonitorIndex = 0;
            switch (intDigital)
            {
                case 0:
                    intMonitorIndex = 10;
                    break;
                case 1:
                    intMonitorIndex = 15;
                    break;
                case 2:
                    intMonitorIndex = 17;
                    break;
                case 3:
                    intMonitorIndex = 20;
                    break;
                case 10:
                    intMonitorIndex = 0;
                    break;
                case 15:
                    intMonitorIndex = 1;
                    break;
                case 17:
                    intMonitorIndex = 2;
                    break;
                case 20:
                    intMonitorIndex = 3;
                    break;
                case 16:
                    break;
            }
            return intMonitorIndex;
        }

        /// <summary>
        /// Compares property values pairwise by position and as strings, so both objects must
        /// expose the same properties in the same order. A null property value compares as an
        /// empty string.
        /// </summary>
        public static bool ObjectEquel(object obj1, object obj2)
        {
            // Loops over obj1's property count and indexes obj2's array with the same i. If obj2
            // exposes fewer properties, this throws IndexOutOfRangeException, and extra properties
            // on obj2 are never compared. The loop stops at the first mismatch.
            Type t1 = obj1.GetType();
            Type t2 = obj2.GetType();
            PropertyInfo[] myfieldinfo1 = t1.GetProperties();
            PropertyInfo[] myfieldinfo2 = t2.GetProperties();
            bool flag = true;
            for (int i = 0; i < myfieldinfo1.Length; i++)
            {
                string name = myfieldinfo1[i].DeclaringType.Name;
                string ofPValueString1 = Convert.ToString(myfieldinfo1[i].GetValue(obj1, null));
                string ofPValueString2 = Convert.ToString(myfieldinfo2[i].GetValue(obj2, null));
                if (ofPValueString1 != ofPValueString2)
                {
                    flag = false;
                    break;
                }
            }

            return flag;
        }

        /// <summary>
        /// Copies every public property value from obj2 onto obj1 by position. It does this only
        /// when both runtime types are identical and otherwise does nothing. A property without a
        /// setter makes SetValue throw, so the type must expose only writable properties.
        /// </summary>
        public static void ObjectEvaluation(object obj1, object obj2)
        {
            Type t1 = obj1.GetType();
            Type t2 = obj2.GetType();
            if (t1 == t2)
            {
                PropertyInfo[] myfieldinfo1 = t1.GetProperties();
                PropertyInfo[] myfieldinfo2 = t2.GetProperties();

                for (int j = 0; j < myfieldinfo2.Length; j++)
                {
                    myfieldinfo1[j].SetValue(obj1, myfieldinfo2[j].GetValue(obj2, null), null);
                }
            }
        }

        /// <summary>
        /// 将CPS亮度系数反转，当Clone之后，第二个标签页亮度值会变反
        /// </summary>
        /// <param name="intBrightParam">Clone回来的亮度系数</param>
        /// <returns></returns>
        public static int GetBrightNess(int intBrightParam)
        {
            // Two-way mapping: the stored brightness values 29, 59 and 99 map to indexes 0, 1 and
            // 2, and back. Any other input returns 0.
            int intBrightIndex = 0;
            switch (intBrightParam)
            {
                case 29:
                    intBrightIndex = 0;
                    break;
                case 59:
                    intBrightIndex = 1;
                    break;
                case 99:
                    intBrightIndex = 2;
                    break;
                case 0:
                    intBrightIndex = 29;
                    break;
                case 1:
                    intBrightIndex = 59;
                    break;
                case 2:
                    intBrightIndex = 99;
                    break;
                default:
                    break;
            }

            return intBrightIndex;
        }

        /// <summary>
        /// 将CallTimerLimit CPS到机器或通过机器Clone到CPS，用作页面显示时将保存在数据库中的数据差值进行对应
        /// </summary>
        /// <param name="intChangeTimeParam">Clone回来的Time系数</param>
        /// <returns></returns>
        public static int GetCallTimeLimitChangeTime(int intChangeTimeParam)
        {
            // Two-way mapping between seconds and list index: 600, 1800 and 3600 map to 0, 1 and
            // 2, and 1 returns 1800. Unlisted values return 0.
            int intChangeTimeIndex = 0;
            switch (intChangeTimeParam)
            {
                case 600:
                    intChangeTimeIndex = 0;
                    break;
                case 1800:
                    intChangeTimeIndex = 1;
                    break;
                case 3600:
                    intChangeTimeIndex = 2;
                    break;
                case 0:
                    intChangeTimeIndex = 600;
                    break;
                case 1:
                    intChangeTimeIndex = 1800;
                    break;
                case 2:
                    intChangeTimeIndex = 3600;
                    break;
                default:
                    break;
            }
            return intChangeTimeIndex;
        }
        #region
        /// <summary>
        /// 将BYTE[]数组内容颠倒次序
        /// </summary>
        /// <param name="data"></param>
        /// <returns></returns>
        public static byte[] TransByteData(byte[] data)
        {
            // Writes into a new array, so the input is left unchanged. An empty array gives an
            // empty array.
            byte[] tmp = new byte[data.Length];
            int j = 0;
            for (int i = data.Length - 1; i >= 0; i--)
            {
                tmp[j] = data[i];
                j++;
            }
            return tmp;
        }

        /// <summary>
        /// Puts two zero bytes in front of the first two input bytes. For example, {0x12, 0x34}
        /// becomes {0x00, 0x00, 0x12, 0x34}, which read big-endian keeps the same value as a 32-bit
        /// number. Input shorter than two bytes throws, and bytes after the second are ignored.
        /// </summary>
        public static byte[] TransU16ToU32(byte[] data)
        {
            byte[] retval = new byte[] { Convert.ToByte(0x00), Convert.ToByte(0x00), data[0], data[1] };
            return retval;
        }

        public static byte[] ReadRowBytes(byte[] data, int startIndex, int length)
        {
            // Returns null rather than throwing when the slice would run past the end. For
            // example, with length 10, start 8 and count 3, 8 + 3 = 11 > 10, so the result is
            // null.
            if (data == null || data.Length < length+startIndex)
                return null;
            List<byte> bytes = new List<byte>();
            for (int i = 0; i < length; i++)
            {
                bytes.Add(data[startIndex + i]);
            }
            byte[] retval = bytes.ToArray();
            return retval;
        }
        #endregion

        /// <summary>
        /// Builds, but does not run, a script that creates only the tables still missing from the
        /// database at dbPath. The caller has to execute the returned string. With nothing missing,
        /// the result is just "begin;commit;".
        /// </summary>
        public static string UpdateApp(string dbPath)
        {
            StringBuilder sb = new StringBuilder();
            try
            {
                string sql = "";
                DataTable dt;

                ValnoLia.U3.SQLite.SQLiteDataBase sqliteDatabase = new ValnoLia.U3.SQLite.SQLiteDataBase(dbPath);
                // The CREATE statements sit between begin and commit so they form one SQLite
                // transaction when the caller runs the script.
                sb.Append("begin;");

                // Counts sqlite_master rows of type table with this name. The count comes back as
                // text, so "0" means the table does not exist yet.
                sql = "SELECT COUNT(*) FROM sqlite_master where type='table' and name='tabVoiceCallSetting';";
                dt = sqliteDatabase.ExcDataTable(sql, "");
                if (dt.Rows[0][0].ToString() == "0")
                {
                    sb.Append(AddTableVoiceCallSetting());
                }
                sql = "SELECT COUNT(*) FROM sqlite_master where type='table' and name='tabConnedMessage';";
                dt = sqliteDatabase.ExcDataTable(sql, "");
                if (dt.Rows[0][0].ToString() == "0")
                {
                    sb.Append(AddTableConnedMessage());
                }
                sql = "SELECT COUNT(*) FROM sqlite_master where type='table' and name='tabGPSInform';";
                dt = sqliteDatabase.ExcDataTable(sql, "");
                if (dt.Rows[0][0].ToString() == "0")
                {
                    sb.Append(AddTableGPSInform());
                }
                sql = "SELECT COUNT(*) FROM sqlite_master where type='table' and name='tabDeviceOnOff';";
                dt = sqliteDatabase.ExcDataTable(sql, "");
                if (dt.Rows[0][0].ToString() == "0")
                {
                    sb.Append(AddTableDeviceOnOff());
                }
                sql = "SELECT COUNT(*) FROM sqlite_master where type='table' and name='tabGPSEngineSetting';";
                dt = sqliteDatabase.ExcDataTable(sql, "");
                if (dt.Rows[0][0].ToString() == "0")
                {
                    sb.Append(AddTableGPSEngineSetting());
                }
                sb.Append("commit;");
            }
            catch (Exception ex)
            {
                // Any failure opening or querying the database propagates to the caller, so no
                // partial script is returned.
                throw ex;
            }
            return sb.ToString();
        }

        /// <summary>
        /// 添加语音呼叫设置表
        /// </summary>
        /// <returns></returns>
        private static string AddTableVoiceCallSetting()
        {
            // Creates the voice call settings table with column defaults only. Unlike the device
            // and GPS engine tables, no row is inserted here.
            StringBuilder sb = new StringBuilder();
            sb.Append("CREATE TABLE tabVoiceCallSetting(");
            sb.Append("SettingID INTEGER NOT NULL Default 1,");
            sb.Append("CallTimeLimit INTEGER NOT NULL Default 30,");
            sb.Append("PenaltyTime INTEGER NOT NULL Default 30,");
            sb.Append("HangTime INTEGER NOT NULL Default 5,");
            sb.Append("DetectCHFree INTEGER NOT NULL Default 30,");
            sb.Append("SideTone INTEGER NOT NULL Default 0,");
            sb.Append("AutoMute INTEGER NOT NULL Default 1,");
            sb.Append("Emphasis INTEGER NOT NULL Default 0,");
            sb.Append("Compander INTEGER NOT NULL Default 0,");
            sb.Append("WisperOnOff INTEGER NOT NULL Default 0,");
            sb.Append("EchoCannelOnOff INTEGER NOT NULL Default 0,");
            sb.Append("NPPOnOff INTEGER NOT NULL Default 0");
            sb.Append(");");
            return sb.ToString();
        }
        /// <summary>
        /// Canned message table with a text ID and content. It starts empty.
        /// </summary>
        private static string AddTableConnedMessage()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("CREATE TABLE tabConnedMessage(");
            sb.Append("ID VARCHAR(64) NOT NULL,");
            sb.Append("Content VARCHAR(128) NOT NULL");
            sb.Append(");");
            return sb.ToString();
        }
        /// <summary>
        /// Besides creating the table, seeds device IDs 1, 2 and 3 with OnOff 0. SQLite's integer
        /// affinity stores the quoted '1' and '0' as integers.
        /// </summary>
        private static string AddTableDeviceOnOff()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("CREATE TABLE tabDeviceOnOff(");
            sb.Append("DeviceID INTEGER NOT NULL,");
            sb.Append("OnOff INTEGER NOT NULL DEFAULT 0");
            sb.Append(");");
            sb.Append("insert into tabDeviceOnOff values('1','0');");
            sb.Append("insert into tabDeviceOnOff values('2','0');");
            sb.Append("insert into tabDeviceOnOff values('3','0');");
            return sb.ToString();
        }
        /// <summary>
        /// Creates the table and inserts the single settings row: SaveGPSInterval 60,
        /// SaveGPSDistance 0, LostMonitor 0 and MonitorInterval 1.
        /// </summary>
        private static string AddTableGPSEngineSetting()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("CREATE TABLE tabGPSEngineSetting(");
            sb.Append("SaveGPSInterval INTEGER NOT NULL,");
            sb.Append("SaveGPSDistance INTEGER NOT NULL DEFAULT 0,");
            sb.Append("LostMonitor INTEGER NOT NULL DEFAULT 0,");
            sb.Append("MonitorInterval INTEGER NOT NULL DEFAULT 1");
            sb.Append(");");
            sb.Append("insert into tabGPSEngineSetting values('60','0','0','1');");
            return sb.ToString();
        }
        /// <summary>
        /// GPS information table. The optional channel and group ID columns are nullable, while the
        /// on/off and TxInv flags default to 0. It starts empty.
        /// </summary>
        private static string AddTableGPSInform()
        {
            StringBuilder sb = new StringBuilder();
            sb.Append("CREATE TABLE tabGPSInform(");
            sb.Append("ID VARCHAR(64) NOT NULL,");
            sb.Append("Name VARCHAR(14) NOT NULL,");
            sb.Append("ConsoleOnOff INTEGER NOT NULL DEFAULT 0,");
            sb.Append("ConsoleCHID VARCHAR(64),");
            sb.Append("TempConsoleOnOff INTEGER NOT NULL DEFAULT 0,");
            sb.Append("TempConsoleCHID VARCHAR(64),");
            sb.Append("TempConsoleLeaderMemberID VARCHAR(64),");
            sb.Append("TempConsoleTxInv INTEGER NOT NULL DEFAULT 0,");
            sb.Append("GroupConsoleOnOff INTEGER NOT NULL DEFAULT 0,");
            sb.Append("GroupConsoleCHID VARCHAR(64),");
            sb.Append("GroupConsoleGroupID VARCHAR(64),");
            sb.Append("GroupConsoleTxInv INTEGER NOT NULL DEFAULT 0");
            sb.Append(");");
            return sb.ToString();
        }

        /// <summary>
        /// 获取传统协议的名字
        /// </summary>
        /// <param name="p">需要继续传统协议的实体</param>
        /// <returns>返回传统协议的名字</returns>
        public static string GetConventionalProtocolNames(ProductProtocol p)
        {
            // Each enabled flag appends its GetProtocol name plus " , " in the fixed order below.
            // The listing order never depends on which flags are set. DMRC uses code 4 (DMR), and
            // P25C uses code 8 (P25 Conventional). With no flag enabled, the result is an empty
            // string.
            string names = "";
            if (p.EnableTwoTone) { names = names + GetProtocol(1) + " , "; }                       // 2-tone 
            if (p.EnableFiveTone) { names = names + GetProtocol(2) + " , "; }     //5-Tone
            if (p.EnableMDC1200) { names = names + GetProtocol(5) + " , "; }                      // MDC1200 
            if (p.EnableDVOA) { names = names + GetProtocol(7) + " , "; }     //DVOA
            if (p.EnableDMRC) { names = names + GetProtocol(4) + " , "; }     //DMRC
            if (p.EnableP25C) { names = names + GetProtocol(8) + " , "; }     //P25C
            // Trim and then TrimEnd remove the trailing space and comma left by the last
            // separator.
            return names.Trim().TrimEnd(new char[] { ',' });
        }

        /// <summary>
        /// 获取默认的频率范围
        /// </summary>
        /// <param name="bandType">U4电台类型</param>
        /// <param name="firstBand">U4电台的第一个频段</param>
        /// <param name="secondBand">U4电台的第二个频段（如果是Single类型的电台则secondBand可以传Null)</param>
        /// <param name="minFreq">最低频率</param>
        /// <param name="maxFreq">最高频率</param>
        /// <returns>是否获取成功</returns>
        public static bool GetDefaultRFBandRange(InitSet.RFBandType bandType, RFBandTypeInfo firstBand, RFBandTypeInfo secondBand, out int minFreq, out int maxFreq)
        {
            // The out values start at 0, so every false return leaves minFreq and maxFreq at 0.
            minFreq = 0;
            maxFreq = 0;
            if (bandType == InitSet.RFBandType.Single)
            {
                if (firstBand != null)
                {
                    minFreq = firstBand.MinFreq;
                    maxFreq = firstBand.MaxFreq;
                    return true;
                }
            }
            else if (bandType == InitSet.RFBandType.Dual)
            {
                // In Dual mode the first band wins when present. The second band is used only when
                // the first is null.
                if (firstBand != null)
                {
                    minFreq = firstBand.MinFreq;
                    maxFreq = firstBand.MaxFreq;
                    return true;
                }

                if (secondBand != null)
                {
                    minFreq = secondBand.MinFreq;
                    maxFreq = secondBand.MaxFreq;
                    return true;
                }
            }
            else
            {
                return false;  //试验机的情况可以返回错误
            }
            return false;
        }

        /// <summary>
        /// 检查Rx、Tx的频率范围在设置的频段范围内，如果要检测的Rx和Tx不属于调频的话，那么传Null
        /// </summary>
        /// <param name="firstBandTypeInfo">调频信息</param>
        /// <param name="secondBandTypeInfo">调频信息</param>
        /// <param name="RxValue">要检测的RX频率值，如果要检测的不属于调频的话，传Null</param>
        /// <param name="TxValue">要检测的Tx频率值，如果要检测的不属于调频的话，传Null</param>
        /// <param name="errorMsg">当有错误的时候，显示错误信息</param>
        /// <returns></returns>
        public static bool CheckRxTxFreqRange(RFBandTypeInfo firstBandTypeInfo, RFBandTypeInfo secondBandTypeInfo, decimal? RxValue, decimal? TxValue, ref string errorMsg)
        {
            // Only non-null band infos take part. When both are null, the method returns false
            // without setting errorMsg.
            List<RFBandTypeInfo> bandTypeInfoList = new List<RFBandTypeInfo>();
            if (firstBandTypeInfo != null)
            {
                bandTypeInfoList.Add(firstBandTypeInfo);
            }
            if (secondBandTypeInfo != null)
            {
                bandTypeInfoList.Add(secondBandTypeInfo);
            }
            if (bandTypeInfoList != null && bandTypeInfoList.Count > 0)
            {
                string bandTypeNames = "";
                foreach (RFBandTypeInfo atom in bandTypeInfoList)
                {
                    RFBandTypeInfo bandTypeInfo = atom;
                    bandTypeNames += bandTypeInfo.Name + ",";
                }
                // Turns the comma-joined band names into "X and Y" text for the error messages.
                bandTypeNames = bandTypeNames.TrimEnd(new char[] { ',' }).Replace(",", " and ");
                bool checkRx = false;
                // A null RxValue skips the Rx check entirely. Rx ranges are those with RxTx 0, and
                // bounds are inclusive.
                if (RxValue.HasValue)
                {
                    foreach (RFBandTypeInfo atom in bandTypeInfoList)
                    {
                        RFBandTypeInfo bandTypeInfo = atom;
                        foreach (RFBandRange atomRange in bandTypeInfo.BandRanges)
                        {
                            RFBandRange range = atomRange;
                            if (range.RxTx == 0)
                            {
                                if (RxValue >= range.MinFreq && RxValue <= range.MaxFreq)
                                {
                                    checkRx = true;
                                    // The break leaves only the inner range loop. The outer loop
                                    // still runs over the other bands, but checkRx stays true.
                                    break;
                                }
                            }
                        }
                    }
                    if (!checkRx)
                    {
                        errorMsg = string.Format(LKeyU4.P_75_RxFrequencyOutOfRange, bandTypeNames);
                        return false;
                    }
                }

                //查找所有的Tx的范围，进行匹配
                bool checkTx = false;
                // Tx ranges are those with RxTx 1. This loop does not break on a match, and the
                // result is the same because checkTx is never reset.
                if (TxValue.HasValue)
                {
                    foreach (RFBandTypeInfo atom in bandTypeInfoList)
                    {
                        RFBandTypeInfo bandTypeInfo = atom;
                        foreach (RFBandRange atomRange in bandTypeInfo.BandRanges)
                        {
                            RFBandRange range = atomRange;
                            if (range.RxTx == 1)
                            {
                                if (TxValue >= range.MinFreq && TxValue <= range.MaxFreq)
                                {
                                    checkTx = true;
                                }
                            }
                        }
                    }
                    if (!checkTx)
                    {
                        errorMsg = string.Format(LKeyU4.P_76_TxFrequencyOutOfRange, bandTypeNames);
                        return false;
                    }
                }

                //如果Rx和Tx都要检测，那么需要检验Rx和Tx是不是属于同一个频段
                if (RxValue.HasValue && TxValue.HasValue)
                {
                    // Passing the two separate checks is not enough. One band must hold Rx in one
                    // of its Rx ranges and Tx in one of its Tx ranges. For example, Rx found only
                    // in the first band and Tx only in the second fails here with P_77.
                    bool rxTxInSameBand = false;
                    foreach (RFBandTypeInfo atom in bandTypeInfoList)
                    {
                        RFBandTypeInfo bandTypeInfo = atom;
                        bool rxbelong = false;
                        List<RFBandRange> rxRanges = bandTypeInfo.BandRanges.FindAll(r => r.RxTx == (int)RXTXType.Rx);
                        foreach (RFBandRange atomRange in rxRanges)
                        {
                            RFBandRange range = atomRange;
                            if (RxValue.Value >= range.MinFreq && RxValue.Value <= range.MaxFreq)
                            {
                                rxbelong = true;
                            }
                        }
                        if (!rxbelong)
                        {
                            continue;
                        }

                        //判断Tx是否属于这个频段的Tx范围
                        rxbelong = false;
                        List<RFBandRange> txRanges = bandTypeInfo.BandRanges.FindAll(r => r.RxTx == (int)RXTXType.Tx);
                        foreach (RFBandRange atomRange in txRanges)
                        {
                            RFBandRange range = atomRange;
                            if (TxValue.Value >= range.MinFreq && TxValue.Value <= range.MaxFreq)
                            {
                                rxbelong = true;
                            }
                        }
                        if (!rxbelong)
                        {
                            continue;
                        }
                        rxTxInSameBand = true;
                        break;
                    }

                    if (!rxTxInSameBand)
                    {
                        errorMsg = LKeyU4.P_77_RxTxNotInTheSameBand;
                        return false;
                    }
                }
                // Reached when every requested check passed. When both values are null, the result
                // is true as long as at least one band was given.
                return true;
            }
            return false;
        }

        /// <summary>
        /// 检查范围内输入的值否在属于范围内
        /// </summary>
        /// <param name="bandTypeOfRange">需要检测的范围</param>
        /// <param name="inputValue">输入值</param>
        /// <param name="rxOrTx">RxOrTx类型</param>
        public static bool CheckFreqWhetherBelongToTheRange(RFBandTypeInfo bandTypeOfRange, decimal inputValue, int rxOrTx)
        {
            // A null band means there is no range to enforce, so any value is accepted.
            if (bandTypeOfRange == null)
                return true;
            foreach (RFBandRange range in bandTypeOfRange.BandRanges)
            {
                // Only ranges matching the requested direction are tested, with inclusive bounds.
                // The first hit returns true.
                if ((int)range.RxTx == rxOrTx)
                {
                    if (inputValue >= range.MinFreq && inputValue <= range.MaxFreq)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// One lower than GetBandWide's codes: there is no 6.25 entry, so 0 and any unknown ID
        /// return an empty string.
        /// </summary>
        public static string GetBandWidthShortName(int id)
        {
            switch (id)
            {
                case 1: return "12.5";
                case 2: return "25";
                case 3: return "20";
                default: return "";
            }
        }

        /// <summary>
        /// Engineer logins always see the menu without touching the database.
        /// </summary>
        public static bool IsEnableAckSetting(string modelNumber)
        {
            //初始化的时候需要判断menu是否显示ackSetting，如果管理员在function中将ack可设置更改为Disable，
            //那么默认值都只能为disable值，隐藏设置window中的ackSetting菜单
            if (UserType.Engineer == InitSet.Instance.LoginUserType)
                return true;

            try
            {
                // The path is the data folder, then the model number folder, then BSS_G4A.db.
                U4PPSDataRepository d = new U4PPSDataRepository(PathsManagement.GetDataDbPathFolder() + Path.DirectorySeparatorChar + modelNumber + Path.DirectorySeparatorChar + "BSS_G4A.db");
                DataTable dt = d.ExcDataTable("select Enable from tabFunctionList where FunctionID = '201'");
                // Only the first returned row decides: Enable 0 gives false, and any other number
                // gives true. No row, a non-numeric value, or any failure such as a missing file
                // gives false.
                foreach (DataRow row in dt.Rows)
                {
                    int enable = Convert.ToInt32(row["Enable"].ToString());
                    if (0 == enable)
                        return false;
                    else
                        return true;
                }
                return false;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Engineer logins bypass the database check, as in IsEnableAckSetting.
        /// </summary>
        public static bool IsEnablePSDRTSetting(string modelNumber)
        {
            //初始化的时候需要判断menu是否显示PSDRTSetting，如果管理员在function中将ack可设置更改为Disable并且竞争禁止位可设置要是Disable，
            //那么默认值都只能为disable值，隐藏设置window中的PSDRTSetting菜单
            if (UserType.Engineer == InitSet.Instance.LoginUserType)
                return true;

            try
            {
                U4PPSDataRepository d = new U4PPSDataRepository(PathsManagement.GetDataDbPathFolder() + Path.DirectorySeparatorChar + modelNumber + Path.DirectorySeparatorChar + "BSS_G4A.db");
                // The count is non-zero when function 201 or function 301 is enabled. So the
                // result is false only when neither is enabled or the query fails.
                DataTable dt = d.ExcDataTable("select count(*) from tabFunctionList where (FunctionID = '201' and Enable = '1') or (FunctionID = '301' and Enable = '1')");
                foreach (DataRow row in dt.Rows)
                {
                    int count = Convert.ToInt32(row[0].ToString());
                    if (0 == count)
                        return false;
                    else
                        return true;
                }
                return false;
            }
            catch
            {
                return false;
            }

        }

        /// <summary>
        /// Same pattern as IsEnablePSDRTSetting, with a single function ID.
        /// </summary>
        public static bool IsEnableBLESetting(string modelNumber)
        {
            //初始化的时候需要判断menu是否显示BLESetting，如果管理员在function中将blue off开更改为Disable，
            //那么默认值都只能为disable值，隐藏设置window中的BLESetting菜单
            if (UserType.Engineer == InitSet.Instance.LoginUserType)
                return true;

            try
            {
                U4PPSDataRepository d = new U4PPSDataRepository(PathsManagement.GetDataDbPathFolder() + Path.DirectorySeparatorChar + modelNumber + Path.DirectorySeparatorChar + "BSS_G4A.db");
                // Counts enabled rows for function 813. A count of 0, no rows, or an exception all
                // give false.
                DataTable dt = d.ExcDataTable("select count(*) from tabFunctionList where (FunctionID = '813' and Enable = '1')");
                foreach (DataRow row in dt.Rows)
                {
                    int count = Convert.ToInt32(row[0].ToString());
                    if (0 == count)
                        return false;
                    else
                        return true;
                }
                return false;
            }
            catch
            {
                return false;
            }

        }
    }
}
