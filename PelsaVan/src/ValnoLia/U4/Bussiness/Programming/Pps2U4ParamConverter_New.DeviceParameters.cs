/*
 * Reads device, tone, backlight, LED, DSP and debug settings from a source SQLite database at a
 * given path and turns them into SQL statement text for a target schema. Most convert methods open
 * the source database, query one or more tables, reformat values (tone volume rescaling, two-byte
 * hex packing) and append semicolon-terminated statements to a string that they return without
 * executing. ExeNonQueryByStatement runs such a script by splitting it on semicolons and regluing
 * pieces that do not begin a new statement. GetEnableFunctionList filters menu rows by product
 * hardware code and by enabled function IDs. The current radio type from InitSet chooses which
 * alert-tone scenes each volume applies to.
 */
using System.Diagnostics;
using System.Linq;
using System;
using System.Collections.Generic;
using System.Data;
using ValnoLia.U3.SQLite;
using System.Windows.Forms;
using Ionic.Zip;
using System.Security.Cryptography;
using Excel = Microsoft.Office.Interop.Excel;
using ValnoLia.U4.Common;
using ValnoLia.U4.Bussiness.Programming.Schema00;
using ValnoLia.U4.Bussiness.Programming.Schema01;
using ValnoLia.U4.Bussiness.Programming.Schema05;
using ValnoLia.U4.Bussiness.Programming.Schema06;
using ValnoLia.U4.Bussiness.Programming.Schema09;

using ValnoLia.U4.Bussiness.Programming;
using PelsaVan;
using PelsaVan.Config;
using PelsaVan.CPS;
using PelsaVan.PPS_2_U4;

namespace ValnoLia.U4.Bussiness.Programming
{
    /// <summary>
    /// 设备配置数据-转换到U4模型之间的转换
    /// </summary>
    public partial class Pps2U4ParamConverter_New
    {

        #region 私有方法

        /// <summary>
        /// GetEnableFunctionList
        /// </summary>
        /// <param name="tabMenuBase"></param>
        /// <param name="tabMfgProductCode"></param>
        /// <param name="tabFunctionList"></param>
        /// <returns></returns>
        private DataTable GetEnableFunctionList(DataTable tabMenuBase, DataTable tabMfgProductCode, DataTable tabFunctionList)
        {
            // The result table takes tabMenuBase's columns so whole rows can be imported with
            // ImportRow, and it starts with no rows.
            DataTable dt = tabMenuBase.Clone();
            dt.Clear();

            foreach (DataRow r in tabMenuBase.Rows)
            {
                // A DBNull column turns into an empty string here, so a missing HWBlock or
                // FunctionID counts as no condition.
                string hwb = r["HWBlock"].ToString();
                string fid = r["FunctionID"].ToString();

                #region 硬件关联的部分

                // Rows with a hardware block must match the product code first and then pass the
                // same function check used for rows without one.
                if (!string.IsNullOrEmpty(hwb))
                {
                    if (tabMfgProductCode != null && tabMfgProductCode.Rows.Count > 0)
                    {
                        // Only the first product-code row is consulted, and the match is a
                        // case-insensitive substring test: HWBlock "bt" matches code "ABT12". When
                        // the product table is null or empty, every hardware-bound row is left
                        // out.
                        string pcode = tabMfgProductCode.Rows[0]["ProductHardwareCode"].ToString();
                        if (pcode.ToUpper().Contains(hwb.ToUpper()))
                        {
                            // Hardware matched and there is no function condition, so the row is
                            // kept.
                            if (string.IsNullOrEmpty(fid))
                            {
                                dt.ImportRow(r);
                            }
                            else
                            {
                                // With a null or empty function list, any row that carries a
                                // FunctionID condition is left out.
                                if (tabFunctionList != null && tabFunctionList.Rows.Count > 0)
                                {
                                    // Commas separate alternatives and semicolons join IDs that
                                    // must all be enabled: "10;11,12" keeps the row if 10 and 11
                                    // are both enabled, or if 12 is enabled. Pieces are not
                                    // trimmed, so spaces are looked up as part of the ID.
                                    string[] funs = fid.Split(',');
                                    foreach (var f in funs)
                                    {
                                        string[] fids = f.Split(';');
                                        bool isOk = true;
                                        foreach (var cfid in fids)
                                        {
                                            // The filter matches function rows whose FunctionID
                                            // equals the piece and whose Enable column is '1'.
                                            DataRow[] rs = tabFunctionList.Select(string.Format("FunctionID='{0}' and Enable='1'", cfid));
                                            if (rs != null && rs.Length > 0)
                                            {
                                                // isOk can only move from true to false, so one
                                                // missing ID fails the whole alternative even though
                                                // the loop goes on checking the rest.
                                                isOk = isOk && true;
                                            }
                                            else
                                            {
                                                isOk = false;
                                            }
                                        }
                                        if (isOk == true)
                                        {
                                            dt.ImportRow(r);
                                            // Stopping after the first passing alternative keeps
                                            // the row from being imported more than once.
                                            break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }

                #endregion

                #region 功能关联的部分

                else
                {
                    // Rows bound to neither hardware nor a function are always kept.
                    if (string.IsNullOrEmpty(fid))
                    {
                        dt.ImportRow(r);
                    }
                    else
                    {
                        // Same comma-for-OR, semicolon-for-AND check as the hardware branch,
                        // without the product-code condition.
                        if (tabFunctionList != null && tabFunctionList.Rows.Count > 0)
                        {
                            string[] funs = fid.Split(',');
                            foreach (var f in funs)
                            {
                                string[] fids = f.Split(';');
                                bool isOk = true;
                                foreach (var cfid in fids)
                                {
                                    DataRow[] rs = tabFunctionList.Select(string.Format("FunctionID='{0}' and Enable='1'", cfid));
                                    if (rs != null && rs.Length > 0)
                                    {
                                        isOk = isOk && true;
                                    }
                                    else
                                    {
                                        isOk = false;
                                    }
                                }
                                if (isOk == true)
                                {
                                    dt.ImportRow(r);
                                    break;
                                }
                            }
                        }
                    }
                }

                #endregion
            }
            // Kept rows appear in the same order as in tabMenuBase.
            return dt;
        }
        /// <summary>
        /// ConvertToneVolume
        /// </summary>
        /// <param name="toneType"></param>
        /// <returns></returns>
        private int ConvertToneVolume(int toneType)
        {
            // Linear rescale with truncation: 0→48, 1→38 (38.4), 2→28 (28.8), 3→19 (19.2), 4→9,
            // 5→0; levels above 5 give negative values.
            double v = (5 - toneType) * 9.6;
            return (int)v;
        }
        /// <summary>
        /// ConvertToneNewVolume
        /// </summary>
        /// <param name="volumeLevel"></param>
        /// <returns></returns>
        private int ConvertToneNewVolume(int volumeLevel)
        {
            // Zero is special-cased to 48; any other level gives (5 − level) × 11, so 1→44, 2→33,
            // 3→22, 4→11, 5→0, and 6 gives −11.
            if (volumeLevel == 0)
                return 48;
            else
                return (4 - (volumeLevel - 1)) * 11;
        }
        /// <summary>
        /// convertDeviceparameters
        /// </summary>
        /// <param name="ppsDB"></param>
        /// <returns></returns>
        private string convertDeviceparameters(string ppsDB)
        {
            // Statements are only collected here; nothing is written to any database by this
            // method.
            string strSql = "";

            string sqlTemp = "";
            // The source database is only read from.
            SQLiteDataBase u3db = new SQLiteDataBase(ppsDB);

            //rfu,按键音
            sqlTemp = string.Format(@"select * from tabDeviceOnOff where DeviceID=11;"/*DeviceOnOeof rfu 11*/);
            // Only the first matching row is used; Convert.ToInt32 throws if OnOff is empty or not
            // numeric.
            DataTable tabDevice = u3db.ExcDataTable(sqlTemp, "");
            if (tabDevice != null && tabDevice.Rows.Count > 0)
            {
                int KeyToneOn = Convert.ToInt32(tabDevice.Rows[0]["OnOff"].ToString());
                strSql += string.Format("update tabFunctionsOnOff set KeyToneOn = '{0}';", KeyToneOn);
            }

            //背光模式
            sqlTemp = string.Format(@"select * from tabBacklightModeSettings;");
            DataTable tabBaclightMode = u3db.ExcDataTable(sqlTemp, "");
            if (tabBaclightMode != null && tabBaclightMode.Rows.Count > 0)
            {
                // Mode must parse as an integer or int.Parse throws; the same mode value also
                // becomes the backlighton flag.
                int backlightMode = int.Parse(tabBaclightMode.Rows[0]["Mode"].ToString());

                // Two differently named target tables are updated: one takes ID, Mode and
                // Brightness, the other takes Mode and the source BrightLevel as BrightnessLevel.
                // Neither update has a WHERE clause, so every row of each table is changed.
                strSql += string.Format(@"update tabBacklightModeSettings set id  ='{0}',Mode ='{1}',Brightness ='{2}';", tabBaclightMode.Rows[0]["ID"], tabBaclightMode.Rows[0]["Mode"], tabBaclightMode.Rows[0]["Brightness"]) + Environment.NewLine;
                strSql += string.Format("update tabFunctionsOnOff set backlighton = '{0}';", backlightMode);
                strSql += string.Format(@"update tabBackLightModeSetting set Mode='{0}',BrightnessLevel='{1}';", tabBaclightMode.Rows[0]["Mode"], tabBaclightMode.Rows[0]["BrightLevel"]) + Environment.NewLine;
            }



            //提示音音量等级
            sqlTemp = string.Format(@"select * from tabAudioToneSetting where ToneType = 0 or ToneType = 1;");
            DataTable tabAudioTone = u3db.ExcDataTable(sqlTemp, "");
            if (tabAudioTone != null && tabAudioTone.Rows.Count > 0)
            {
                // SceneId stays 0 for any other radio type, but then no tone statement is
                // generated, because both branches below test only G4 and P1.
                int SceneId = 0;
                if (InitSet.Instance.CurrentRadioType == RadioType.G4)
                {
                    SceneId = 9;
                }
                else if (InitSet.Instance.CurrentRadioType == RadioType.P1)
                {
                    SceneId = 3;
                }

                foreach (DataRow r in tabAudioTone.Rows)
                {
                    // The source ToneVolume is rescaled by ConvertToneVolume, so a level of 2 is
                    // written as 28.
                    int toneVolume = ConvertToneVolume(Convert.ToInt32(r["ToneVolume"].ToString()));
                    int volume = ConvertToneNewVolume(Convert.ToInt32(r["ToneVolume"].ToString()));

                    int toneType = Convert.ToInt32(r["ToneType"].ToString());
                    // ToneType 0 sets the single SceneId scene (on G4 also scenes 100–199), and
                    // ToneType 1 sets every other scene. On G4, for example, 9 or 100–199 versus
                    // everything else, so the two rows never overwrite each other whatever their
                    // order.
                    if (toneType == 0)
                    {
                        if (InitSet.Instance.CurrentRadioType == RadioType.G4)
                        {
                            strSql += string.Format("update tabAlertToneSettings set ToneVolume = '{0}' where SceneID = {1} or (SceneID >= 100 and SceneID < 200);", toneVolume, SceneId) + Environment.NewLine;
                        }
                        else if (InitSet.Instance.CurrentRadioType == RadioType.P1)
                        {
                            strSql += string.Format(@"update tabAlertToneSettings set ToneVolume = '{0}' where SceneID = {1};", toneVolume, SceneId) + Environment.NewLine;
                        }
                    }
                    else if (toneType == 1)
                    {
                        if (InitSet.Instance.CurrentRadioType == RadioType.G4)
                        {
                            strSql += string.Format("update tabAlertToneSettings set ToneVolume = '{0}' where SceneID <> {1} and (SceneID < 100 or SceneID >= 200);", toneVolume, SceneId) + Environment.NewLine;
                        }
                        else if (InitSet.Instance.CurrentRadioType == RadioType.P1)
                        {
                            strSql += string.Format("update tabAlertToneSettings set ToneVolume = '{0}' where SceneID <> {1};", toneVolume, SceneId) + Environment.NewLine;
                        }
                    }
                }
            }

            //整类的音量等级
            sqlTemp = string.Format(@"select * from tabFuncClassToneVolume;");
            // Each source class row becomes one update keyed by funcClass; type is copied as is
            // and volume is rescaled, so a stored 3 is written as 22.
            DataTable tabFuncClassToneVolume = u3db.ExcDataTable(sqlTemp, "");
            foreach (DataRow r in tabFuncClassToneVolume.Rows)
            {
                int v = Convert.ToInt32(r["volume"].ToString());
                int volume = ConvertToneNewVolume(v);


                // funcClass is placeholder {0}, used only in the WHERE clause.
                strSql += string.Format(@"update tabFuncClassToneVolume set type='{1}', volume='{2}' where funcClass='{0}';",
                    r["funcClass"], r["type"], volume);
            }

            //lED
            sqlTemp = string.Format(@"select * from tabFuncLEDSettings where funID = 3;");
            // Only rows with funID 3 are read, so only that LED entry in the target is updated.
            DataTable tabFuncLEDSettings = u3db.ExcDataTable(sqlTemp, "");
            foreach (DataRow r in tabFuncLEDSettings.Rows)
            {
                // Values are written without quotes, so they go into the statement as numeric
                // literals, and each update is keyed by the row's own funId.
                strSql += string.Format(@"update tabFuncLEDSettings set period = {0}, percent = {1}, cycle = {2}, interval = {3}, count = {4} where funId = {5};",
                     r["period"], r["percent"], r["cycle"], r["interval"], r["count"], r["funId"]) + Environment.NewLine;
            }

            return strSql;
        }

        /// <summary>
        /// Reads an enable flag and up to 32 DSP parameters, packs each parameter into two bytes,
        /// hex-encodes them, and returns a single INSERT statement.
        /// </summary>
        private string convertDSPEngineerParam(string ppsDB)
        {
            string strSql = "";
            SQLiteDataBase db = new SQLiteDataBase(ppsDB);

            int Enable = 0;
            string BasicVoicePara = "";

            string sqlTemp = "SELECT Enable FROM tabDSPEngineerSetting;";
            DataTable result = db.ExcDataTable(sqlTemp, "");
            if (result != null && result.Rows.Count > 0)
            {
                // Enable stays 0 when the setting table has no rows; only the first row is read.
                Enable = Convert.ToInt32(result.Rows[0]["Enable"].ToString());
            }

            sqlTemp = "SELECT ID,Value From tabDSPEngineerParam;";
            DataTable tabpara = db.ExcDataTable(sqlTemp, "");
            List<byte> para = new List<byte>();

            // IDs 1 to 32 are looked up in order. A missing ID is skipped rather than padded, so
            // later values move forward in the string. A full set gives 64 bytes, which is 128 hex
            // characters.
            for (int i = 1; i <= 32; i++)
            {
                DataRow[] r = tabpara.Select(string.Format("ID='{0}'", i), "");
                if (r != null && r.Count() > 0)
                {
                    // Only the low 16 bits of each value are kept, low byte first: 0x1234 becomes
                    // 34 12.
                    para.AddRange(FetchTheForntTowByte(Convert.ToUInt32(r[0]["Value"])));
                }
            }

            // Bytes 0x34, 0x12 become the text "3412".
            BasicVoicePara = ByteToString(para.ToArray());
            // The INSERT uses positional VALUES, so the target table's columns must be in the
            // order enable flag, then hex string.
            strSql += string.Format("INSERT INTO tabDSPEngineerSettings VALUES('{0}','{1}');", Enable, BasicVoicePara);
            return strSql;
        }

        /// <summary>
        /// Keeps bits 0–7 and 8–15 and drops the upper 16 bits, so 0x00ABCDEF gives {0xEF, 0xCD}.
        /// On a little-endian machine, index 0 of BitConverter.GetBytes is the least significant
        /// byte, which holds the masked value.
        /// </summary>
        public static byte[] FetchTheForntTowByte(UInt32 para)
        {
            byte[] data = new byte[2];

            uint R1 = (para & 0X000000FF) >> 0;
            uint R2 = (para & 0X0000FF00) >> 8;            
            data[0] = BitConverter.GetBytes(R1)[0];
            data[1] = BitConverter.GetBytes(R2)[0];

            return data;
        }

        /// <summary>
        /// Each byte becomes two uppercase hex digits with no separator; an empty array gives an
        /// empty string.
        /// </summary>
        public static string ByteToString(byte[] InBytes)
        {
            string StringOut = "";
            foreach (byte InByte in InBytes)
            {
                StringOut = StringOut + String.Format("{0:X2}", InByte);
            }
            return StringOut;
        }

        /// <summary>
        /// convertCap
        /// </summary>
        /// <param name="ppsDB"></param>
        /// <returns></returns>
        private string convertCap(string ppsDB)
        {
            string strSql = "";

            int Attack = 0;
            // ppsDB is not read here. The statement is fixed, sets attack to 0 and has no WHERE
            // clause, so every row is changed.
            strSql += string.Format("UPDATE tabCap set attack='{0}';", Attack);

            return strSql;
        }

        /// <summary>
        /// convertDebugEntryParam
        /// </summary>
        /// <param name="ppsDB"></param>
        /// <returns></returns>
        private string convertDebugEntryParam(string ppsDB)
        {
            string strSql = "";
            SQLiteDataBase pps_U3DB = new SQLiteDataBase(ppsDB);
            // Only entries whose enable is greater than zero produce statements.
            string sqlTemp = "SELECT * FROM tabDebugEntry WHERE enable>0;";
            DataTable tab = pps_U3DB.ExcDataTable(sqlTemp, "");
            if (tab != null && tab.Rows.Count > 0)
            {
                int id;
                foreach (DataRow r in tab.Rows)
                {
                    id = Convert.ToInt32(r["ID"].ToString());
                    // IDs 1 and 3 each add one tabFunctionStatus row, and ID 2 adds two
                    // statements; other IDs add nothing. The MAX(SettingItemSerial) subselects are
                    // evaluated when the target runs the script, so they see rows inserted by
                    // earlier statements of the same script.
                    switch (id)
                    {
                        case 1://DSPDebug
                            strSql += string.Format(@"INSERT INTO tabFunctionStatus VALUES(216,(select MAX(SettingItemSerial)+1 from tabFunctionStatus where ItemType<>2),'DSP Debug',0,0,'',0);") + Environment.NewLine;
                            break;
                        case 2://blueModem
                            strSql += string.Format("INSERT INTO tabFunctionStatus values(708,(select MAX(SettingItemSerial)+2 from tabFunctionStatus where BelongSettingItem=5),'BT Modem',2,0,5,0);") + Environment.NewLine;
                            strSql += "INSERT INTO tabEnablePassiveWorkStationFunctions values (219, '');" + Environment.NewLine;//FunctionID = 219, Name = 'BT Function'
                            break;
                        case 3://ExternalProgramSpeaker
                            strSql += string.Format(@"INSERT INTO tabFunctionStatus VALUES(215,(select MAX(SettingItemSerial)+1 from tabFunctionStatus where ItemType<>2),'External Speaker',0,0,'',0);") + Environment.NewLine;
                            break;
                        default:
                            // continue goes to the next row; since nothing follows the switch, it
                            // behaves like break here.
                            continue;
                    }
                }
            }
            return strSql;
        }

        private void ExeNonQueryByStatement(string sql, SQLiteDataBase db)
        {
            // Splitting also breaks statements at semicolons inside quoted text; the loop below
            // glues those pieces back. A null db returns before anything runs.
            string[] sqls = sql.Split(';');
            if (db == null)
                return;

            for (int i = 0; i < sqls.Length; i++)
            {
                string temp = sqls[i];
                bool find = false;
                // Following pieces are appended, with their semicolon restored, until one whose
                // first 11 characters (lowercased) contain a statement keyword. "update t set
                // a='x;y';insert …" splits into "update t set a='x", "y'", "insert …"; "y'" has no
                // keyword, so the first statement becomes "update t set a='x;y'".
                for (int j = 1; (i + j) < sqls.Length && !find; j++)
                {
                    string st = sqls[i + j];
                    string ts = st.Substring(0, st.Length > 11 ? 11 : st.Length).ToLower();
                    if (ts.Contains("commit") || ts.Contains("insert") || ts.Contains("update") || ts.Contains("delete") || ts.Contains("create") || ts.Contains("drop") || ts.Contains("select") || ts.Contains("begin"))
                    {
                        find = true;
                        // Setting i to i + j − 1 lets the outer loop's increment land on the piece
                        // that starts the next statement, so appended pieces are not run again.
                        i = i + j - 1;
                    }
                    else
                        temp = temp + ";" + sqls[i + j];
                }
                // Only the first 8 characters are tested, so both begin and commit pieces are
                // never sent to the database.
                string a = temp.Substring(0, temp.Length > 8 ? 8 : temp.Length).ToLower();
                if (!a.Contains("begin") && !a.Contains("commit")) //begin不能进入下列执行，否则会有未关闭事务异常（暂无排查）
                {
                    try
                    {
                        // The first failing statement ends the method with the exception;
                        // statements already run are not undone here.
                        db.ExeNonQuery(temp);
                    }
                    catch (Exception ex)
                    {
                        throw ex;
                    }
                }
            }
        }

        #region 结构体

        /// <summary>
        /// Value types with public fields: assigning or passing one copies every field, so changes
        /// to a copy do not reach the original.
        /// </summary>
        public struct SRecvGroupList
        {
            public int ZoneKnobID;
            public int SigType;
            public int SigID;
            public string GroupAddr;  //groupaddr list
            public int GroupId;
        };
        /// <summary>
        /// Holds receive sub-audio settings per zone knob; the ctSte and cdSte codes follow the
        /// inline notes.
        /// </summary>
        public struct SRecvSaList
        {
            public int ZoneKnobID;
            public int SigType;
            public int SaType;
            public int ctFreq;
            public int ctSte;				//0=none; 1=Ste; 2=ct|ste only
            public int cdCodeWord;
            public int cdSte;				//0=none; 1=Ste; 2=cd|ste only
            public int cdModSense;
        };
        /// <summary>
        /// Contact record; name and note are the only text fields, the rest are integer codes.
        /// </summary>
        public struct SContact
        {
            public int id;
            public string name;
            public int idType;
            public int role;
            public int isRaldafen;
            public string note;
        };
        /// <summary>
        /// Receive and transmit sub-audio settings are kept in separate fields, and the CTCSS
        /// fields hold real codes within the ranges noted, not indexes.
        /// </summary>
        public struct SRepeaterSettingOfChan
        {
            public int ChannelID;
            public int SignalingType;         //Used to Identify the type of Signaling, be it PTT or FSK
            public int RACID;                 //Repeater Access Code index
            public int RxSaType;        //Subaudible Receive Type: NONE, OFF, CTCSS or CDCSS
            public int RxCtFreq;        //CTCSS code, not indexes, values between 00667-24100
            public int RxCdCodeWord;    //CDCSS code, not indexes, values between 0-774
            public int RxCdModSense;    //Subaudible Receive CDCSS squelch sense POSITVE/NEGATIVE
            public int TxSaType;        //Subaudible Transmit Type: NONE, OFF, CTCSS or CDCSS
            public int TxCtFreq;        //CTCSS code, not indexes, values between 00670-25400
            public int TxCtSte;         //explain see GES Feature Matrix 
            public int TxCdCodeWord;    //CDCSS code, not indexes, values between 0-774
            public int TxCdSte;         //explain see GES Feature Matrix  
            public int TxCdModSense;    //Subaudible Transmit CDCSS squelch sense POSITVE/NEGATIVE
            public int AccessCodeType;  //0 - None 1,2,3 - RAC 01,02,03 accordingly
        };
        /// <summary>
        /// GroupAddrList and GroupIdList carry lists as single strings; their format is not set out
        /// in this code.
        /// </summary>
        public struct STransmitTable
        {
            public int ZoneKnobID;
            public int SigType;		//0:PTT 1:DTMF 2:2TONE 3:5TONE 4:PremiumFlex  	6:MDC
            public int SigID;			//every group use the same sigid
            public string GroupAddrList; //group addr list 
            public string GroupIdList;
            public int DefaultCallID;
            public int RecognizaType;
            public int ctFreq;	//效验subaudio类型
            public int ctSte;
            public int cdCodeWord;
            public int cdSte;
            public int cdModSense;
            public int NAC;
            public int ColorCode;
        };
        /// <summary>
        /// Basic channel data; bandwidth and frequency are stored separately for receive and
        /// transmit.
        /// </summary>
        public struct SChannel
        {
            public int ID;
            public string Name;
            public int IsSupportRepeater;
            public int RxChanBandWidth;
            public int TxChanBandWidth;
            public int RxFrequency;
            public int TxFrequency;
        };
        /// <summary>
        /// The Ta-prefixed fields repeat the transmit sub-audio set of SRepeaterSettingOfChan under
        /// the ATGID entry.
        /// </summary>
        public struct SChannelAdvInfo
        {
            public int ID;
            public int ChannelType;         //Repeat Channel/Duplex Channel/Simplex Channel
            public int SignallingSquelchLogic;       //0:OR or 1:AND
            public int AutoMute;                     //0:MUTE Enable,1:MUTEDisable
            public int SideTone;                    //0:Local Side Tone Enable or None
            public int AudioSquelchType;//CarrierSquelch,SINADSquelch,Voice
            public int CarrierSquelchSetting;
            public int SINADSquelchSetting;
            public int Emphasis;
            public int Compander;
            public int MsgRetries;
            public int RFActivityTimeout;
            public int UniLongDataEnable;
            public int ColorCode;
            public int NAC;
            public int DefaultCallID;

            public int ATGID;
            public int TaTxSaType;        //Subaudible Transmit Type: NONE, OFF, CTCSS or CDCSS
            public int TaTxCtFreq;        //CTCSS code, not indexes, values between 00670-25400
            public int TaTxCtSte;
            public int TaTxCdCodeWord;    //CDCSS code, not indexes, values between 0-774
            public int TaTxCdSte;         //explain see GES Feature Matrix  
            public int TaTxCdModSense;    //Subaudible Transmit CDCSS squelch sense POSITVE/NEGATIVE
            public int SquelchOption;
        };
        #endregion

        #endregion
    }
}
