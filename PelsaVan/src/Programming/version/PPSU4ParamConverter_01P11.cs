/*
 * Converts parameters from a PPS-format SQLite database into a U4 script by reading source tables
 * and appending INSERT and UPDATE statements as text to a shared u4sql string passed by reference.
 * Each converter returns true on success and false on failure, setting errorMsg when it catches an
 * exception, and callers stop at the first false. Group addresses and alert tones are looked up
 * through m_groupMap to turn PPS group IDs into U4 contact IDs. Zones and receiving modes come
 * from a data repository, while single channels are converted row by row by chaining per-channel
 * converters over tables loaded once up front. Text values have their single quotes doubled before
 * being embedded in SQL literals.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using PelsaVan.Common;
using PelsaVan.Programming;
using PelsaVan.Programming.Helper;
using ValnoLia.U3.SQLite;
using ValnoLia.U3.ComUI;
using PelsaVan.Business;
using PelsaVan.Config;
using PelsaVan.ZoneData;
using PelsaVan.ChannelData;
using PelsaVan.Programming.version.model;
using PelsaVan.Programming.version.helper;
using PelsaVan.MemberGroup;
using System.Security.Cryptography;
using NLog;
using PelsaVan.MemberGroup.P25T;

namespace PelsaVan.Programming.version
{
    /// <summary>
    /// PPS版本->U4版本参数转换
    /// </summary>
    public partial class PPSU4ParamConverter_01P11 : PPSU4ParamConverterBase
    {
        #region 自定义联系人与地址
        /// <summary>
        /// Runs the contact conversions in a fixed order and stops at the first one that reports
        /// failure; statements already appended to u4sql by earlier steps stay there. After all of
        /// them succeed, it adds fixed receive-tone and contact-address rows that do not depend on
        /// the source database.
        /// </summary>
        private bool convertContactsAndAddress(string ppsDB, ref string u4sql, ref string errorMsg)
        {
            //Group2Contact***********************************************************************
            if (!convertGroupContacts(ppsDB, ref u4sql, ref errorMsg)) return false;
            //Member2Contact***********************************************************************
            if (!convertMemberContacts(ppsDB, ref u4sql, ref errorMsg)) return false;
            //GroupAddress***********************************************************************
            if (!convertGroupMembers(ppsDB, ref u4sql, ref errorMsg)) return false;
            //ConvertGroupAddress***********************************************************************
            if (!convertGroupAddress(ppsDB, ref u4sql, ref errorMsg)) return false;
            //MemberAddress*********************************************************************
            if (!convertMemberAddress(ppsDB, ref u4sql, ref errorMsg)) return false;
            
            // Two fixed receive-tone rows for contact IDs 0 and 65535 carry the same values that
            // convertGroupAddress writes for a group whose tone is 0: enable 1, toneID 37,
            // sourceType 1, sourceID 100, type 2, interval 0 and maxTime 30000. Only the alias
            // differs.
            u4sql = u4sql + "INSERT INTO tabRecvToneForContacts VALUES(0,1,37,'TonePattern',1,100,2,0,30000);" + Environment.NewLine;

            u4sql = u4sql + "INSERT INTO tabRecvToneForContacts VALUES(65535,1,37,'TonePattern',1,100,2,0,30000);" + Environment.NewLine;

            //conver enhanced contact
            u4sql = u4sql + string.Format(@"insert into tabContactAddr(ContactID, SignalingType, Address) values('{0}','{1}','{2}');", 65535, 2, "AAAAA") + Environment.NewLine;
            // Contact 65535 gets one address row for each of signaling types 2, 4, 5, 7 and 8, all
            // fixed literals written on every conversion.
            u4sql = u4sql + string.Format(@"insert into tabContactAddr(ContactID, SignalingType, Address) values('{0}','{1}','{2}');", 65535, 4, "2164260863") + Environment.NewLine;
            u4sql = u4sql + string.Format(@"insert into tabContactAddr(ContactID, SignalingType, Address) values('{0}','{1}','{2}');", 65535, 5, "65535") + Environment.NewLine;
            u4sql = u4sql + string.Format(@"insert into tabContactAddr(ContactID, SignalingType, Address) values('{0}','{1}','{2}');", 65535, 7, "65535") + Environment.NewLine;
            u4sql = u4sql + string.Format(@"insert into tabContactAddr(ContactID, SignalingType, Address) values('{0}','{1}','{2}');", 65535, 8, "2147549183") + Environment.NewLine;

            return true;
        }

        /// <summary>
        /// Works in three passes over the PPS database. Custom alert tone files become tone
        /// records, each group address becomes a contact address plus an alert-tone link where one
        /// is set, and each group gets one receive-tone row. A group ID missing from m_groupMap
        /// makes the method return false at once, and a parse error on any numeric column is caught
        /// and reported through errorMsg.
        /// </summary>
        private bool convertGroupAddress(string ppsDB, ref string u4sql, ref string errorMsg)
        {
            try
            {
                SQLiteDataBase sqlB = new SQLiteDataBase(ppsDB);

                string sqlstr = string.Format(@"select ID,ToneAlias,SourceFileName,ToneFileName from tabCustomAlertTone;");
                DataTable dtCustomAlertTone = sqlB.ExcDataTable(sqlstr
                    , "dtCustomAlertTone");
                if (dtCustomAlertTone != null && dtCustomAlertTone.Rows.Count > 0)
                {
                    // A tone row with an empty ID, alias, source file name or tone file name is
                    // skipped rather than failing the conversion.
                    for (int i = 0; i < dtCustomAlertTone.Rows.Count; i++)
                    {
                        string toneID = dtCustomAlertTone.Rows[i]["ID"].ToString();
                        //转成Int
                        if (string.IsNullOrEmpty(toneID))
                        {
                            continue;
                        }
                        int tone = int.Parse(toneID);

                        // The same +100 offset is applied to alert tone IDs in the later passes,
                        // so a group address that points at custom tone 5 links to the tone record
                        // 105 written here.
                        int knobId = tone + 100;

                        string toneName = dtCustomAlertTone.Rows[i]["ToneAlias"].ToString();
                        if (string.IsNullOrEmpty(toneName))
                        {
                            continue;
                        }
                        // Single quotes are doubled so the value can sit inside a quoted SQL
                        // literal.
                        toneName = toneName.Replace("'", "''");
                        string toneNote = dtCustomAlertTone.Rows[i]["SourceFileName"].ToString();
                        if (string.IsNullOrEmpty(toneNote))
                        {
                            continue;
                        }
                        toneNote = toneNote.Replace("'", "''");
                        string toneFile = dtCustomAlertTone.Rows[i]["ToneFileName"].ToString();
                        if (string.IsNullOrEmpty(toneFile))
                        {
                            continue;
                        }
                        toneFile = toneFile.Replace("'", "''");
                        //u4路径
                        toneFile = string.Format(@"{1}{0}", toneFile, @"/root/Applications/chvoicerecord/");
                        // The stored path is the fixed directory followed by the file name,
                        // because the format places argument 1 before argument 0: "a.wav" becomes
                        // "/root/Applications/chvoicerecord/a.wav". The tabTone row and the
                        // tabToneFileDetail row share knobId as their key.
                        u4sql = u4sql + string.Format(@"insert into tabTone(id, alias, type, sourceID) values('{0}','{1}','{2}','{3}');", knobId, toneName,2, knobId) + Environment.NewLine;

                        u4sql = u4sql + string.Format(@"insert into tabToneFileDetail(sourceID,type,file) values('{0}','{1}','{2}');", knobId, 1, toneFile) + Environment.NewLine;
                    }
                }

                // This pass reads every row of tabGroupAddress, so a group with several addresses
                // yields several contact-address rows under the same contact ID.
                sqlstr = string.Format(@"select GroupID,ProtocolType,Address,AlertToneID,AlertFileName from tabGroupAddress;");
                DataTable dt2 = sqlB.ExcDataTable(sqlstr, "dtGroupAddress");
                if (dt2 != null && dt2.Rows.Count > 0)
                {
                    for (int i = 0; i < dt2.Rows.Count; i++)
                    {
                        string strGroupID2 = dt2.Rows[i]["GroupID"].ToString();
                        int newGroupId2 = 0;
                        // GroupID is looked up as the text taken from the table, so m_groupMap
                        // keys must match that text form. An unmapped group ends the whole
                        // conversion.
                        if (m_groupMap.ContainsKey(strGroupID2))
                        {
                            newGroupId2 = m_groupMap[strGroupID2];
                        }
                        else
                        {
                            return false;
                        }
                        int ProtocolType = int.Parse(dt2.Rows[i]["ProtocolType"].ToString());
                        string Address = dt2.Rows[i]["Address"].ToString().Replace("'", "''");

                        string AlertToneID = dt2.Rows[i]["AlertToneID"].ToString();
                        //转成Int
                        int ATID = -1;
                        // An empty AlertToneID leaves ATID at -1, which later suppresses the
                        // alert-tone link. The value 9999 is folded to 0 so it is handled exactly
                        // like tone 0.
                        if (!string.IsNullOrEmpty(AlertToneID))
                        {
                            ATID = int.Parse(AlertToneID);
                            //特殊
                            if (ATID == 9999)
                            {
                                ATID = 0;//指向默认铃声
                            }
                        }
                        else
                        {
                            ATID = -1;
                        }
                        // For example, ATID 0 gives knobId 100 and ATID 40 gives 140. ATID -1
                        // gives 99, which is never written.
                        int knobId = ATID + 100;

                        string name = string.IsNullOrEmpty(dt2.Rows[i]["AlertFileName"].ToString()) ? "" : dt2.Rows[i]["AlertFileName"].ToString().Replace("'", "''");


                        //convert dmrid
                        if (ProtocolType == 4 || ProtocolType == 8 || ProtocolType == 9)
                        {
                            // For protocol types 4, 8 and 9, the address is parsed as a number and
                            // offset by 2147483648 in long arithmetic, so address 100 is stored as
                            // 2147483748. A non-numeric address throws and is reported through
                            // errorMsg.
                            long dmrid = long.Parse(Address) + 2147483648;
                            Address = dmrid.ToString();
                        }
                        else if (ProtocolType == 901 || ProtocolType == 902)
                        {
                            // Types 901/902 and 801/802 are renamed to 9 and 8 but keep their
                            // address unchanged, because the offset branch above tests only the
                            // original type value.
                            ProtocolType = 9;
                        }
                        else if (ProtocolType == 801 || ProtocolType == 802)
                        {
                            ProtocolType = 8;
                        }

                        // The contact-address row uses the converted type and address, and the
                        // alert-tone row below repeats exactly the same key.
                        u4sql = u4sql + string.Format(@"insert into tabContactAddr(ContactID, SignalingType, Address) values('{0}','{1}','{2}');"
                                                       , newGroupId2, ProtocolType, Address) + Environment.NewLine;

                        //channel alert tone***************************************************************
                        if (ATID >= 0)
                        {
                            // This row is written only when the source row named a tone, that is,
                            // when ATID is 0 or more.
                            u4sql = u4sql + string.Format(@"insert into tabContactAddrAndAlertTone(ContactID, SignalingType, Address, ToneId, FileName) values('{0}','{1}','{2}','{3}','{4}');"
                                                 , newGroupId2, ProtocolType, Address, knobId, name) + Environment.NewLine;
                        }

                    }
                }


                // Grouping by GroupID gives one row per group. SQLite takes the bare AlertToneID
                // and AlertFileName columns from one of that group's rows, so a group whose
                // addresses name different tones keeps only one of them here.
                sqlstr = string.Format(@"select GroupID,AlertToneID,AlertFileName from tabGroupAddress group by GroupID;");
                DataTable dtGroupAlertTone = sqlB.ExcDataTable(sqlstr, "dtGroupAlertTone");
                if (dtGroupAlertTone != null && dtGroupAlertTone.Rows.Count > 0)
                {
                    for (int i = 0; i < dtGroupAlertTone.Rows.Count; i++)
                    {
                        string strGroupID2 = dtGroupAlertTone.Rows[i]["GroupID"].ToString();
                        int newGroupId2 = 0;
                        if (m_groupMap.ContainsKey(strGroupID2))
                        {
                            newGroupId2 = m_groupMap[strGroupID2];
                        }
                        else
                        {
                            return false;
                        }

                        string AlertToneID = dtGroupAlertTone.Rows[i]["AlertToneID"].ToString();
                        //转成Int
                        int ATID = -1;
                        if (!string.IsNullOrEmpty(AlertToneID))
                        {
                            ATID = int.Parse(AlertToneID);
                            //特殊
                            if (ATID == 9999)
                            {
                                ATID = 0;//指向默认铃声
                            }
                        }
                        else
                        {
                            ATID = -1;
                        }
                        int knobId = ATID + 100;

                        // The alias is chosen by range: 0 gives "Default Tone", 1 to 32 give "Tone
                        // n", and 33 or more give "Custom Tone n-32", so ATID 40 becomes "Custom
                        // Tone 8". ATID -1 keeps "Alert Tone", but no row is written for it.
                        string alias = string.Format("Alert Tone");
                        if (ATID == 0)
                        {
                            alias = string.Format("Default Tone");
                        }
                        else if (ATID > 0 && ATID <= 32)
                        {
                            alias = string.Format("Tone {0}", ATID);
                        }
                        else if (ATID >= 33)
                        {
                            alias = string.Format("Custom Tone {0}", ATID - 32);
                        }

                        // There are three row shapes. Tone 0 uses toneID 37 with sourceType 1 and
                        // sourceID 100. Tones 1 to 32 use their own number as toneID with
                        // sourceType 1, so tone 5 gives toneID 5 and sourceID 105. Tones 33 and
                        // above use knobId for both IDs with sourceType 2, so tone 40 gives 140
                        // and 140. The middle test also admits 0, but the first branch has already
                        // taken that case.
                        if (ATID == 0)
                        {
                            u4sql = u4sql + string.Format(@"insert into tabRecvToneForContacts(id, enable, toneID, alias, sourceType, sourceID, type, interval, maxTime) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}');"
                                                 , newGroupId2, 1, 37, alias, 1, knobId, 2, 0, 30000) + Environment.NewLine;
                        }
                        else if (ATID >= 0 && ATID <= 32)
                        {
                            u4sql = u4sql + string.Format(@"insert into tabRecvToneForContacts(id, enable, toneID, alias, sourceType, sourceID, type, interval, maxTime) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}');"
                                                 , newGroupId2, 1, ATID, alias, 1, knobId, 2, 0, 30000) + Environment.NewLine;
                        }
                        else if (ATID >= 33)
                        {
                            u4sql = u4sql + string.Format(@"insert into tabRecvToneForContacts(id, enable, toneID, alias, sourceType, sourceID, type, interval, maxTime) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}');"
                                                 , newGroupId2, 1, knobId, alias, 2, knobId, 2, 0, 30000) + Environment.NewLine;
                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception from the three passes lands here, and statements from rows already
                // processed stay in u4sql.
                errorMsg = "convertGroupAddress Error:" + ex.Message;
                return false;
            }
            return true;
        }
        #endregion

        #region ZonePatameter and ReveiveModeDicParamater
        /// <summary>
        /// Converts zones and their receiving modes. Zones are read from tabZone_New and the
        /// per-knob modes come from the repository; modes are matched by the zone's ID column,
        /// while the U4 rows are keyed by ZoneNo.
        /// </summary>
        private bool convertZoneAndReceivingMode(string ppsDB, ref string u4sql, ref string errorMsg)
        {
            U4PPSDataRepository u4Dal = null;
            SQLiteDataBase sqlB = null;
            string fileName = "Test";

            try
            {
                u4Dal = new U4PPSDataRepository(ppsDB);
                sqlB = new SQLiteDataBase(ppsDB);

                string sqlStr = string.Format(@"select ID,ZoneNo,Name,Note from tabZone_New;");
                DataTable dtZone = sqlB.ExcDataTable(sqlStr
                    , "");
                List<ReceivingMode> rmLst = u4Dal.GetAllZoneRecevingModeLst();
                //convert zones
                if (dtZone != null && dtZone.Rows.Count > 0)
                {
                    sqlStr = string.Format(@"select Min(ZoneNo) as minZoneNo from tabZone_New;");
                    DataTable dtZoneNo = sqlB.ExcDataTable(sqlStr
                   , "");

                    // The current zone is set to the lowest ZoneNo. The MIN query returns a row
                    // here because the zone table was just found non-empty.
                    u4sql = u4sql + string.Format(@"update tabCurrentZone set CurrentZoneID ='{0}' ;", dtZoneNo.Rows[0]["minZoneNo"]) + Environment.NewLine;
                    for (int i = 0; i < dtZone.Rows.Count; i++)
                    {
                        // FindAll returns an empty list when nothing matches, so a zone with no
                        // modes gets ModifyByDevice 1 and no receiving-mode rows.
                        List<ReceivingMode> znRm = rmLst.FindAll(r => r.ZoneId == int.Parse(dtZone.Rows[i]["ID"].ToString()));

                        int modifyByDevice = 1;
                        // ModifyByDevice becomes 0 as soon as any of the zone's modes is nonzero,
                        // and stays 1 when all of them are 0.
                        if (znRm != null && znRm.Exists(r => r.CurrentMode != 0))
                        {
                            modifyByDevice = 0;
                        }
                        else
                        {
                            modifyByDevice = 1;
                        }

                        string zName = string.IsNullOrEmpty(dtZone.Rows[i]["Name"].ToString()) ? "" : dtZone.Rows[i]["Name"].ToString().Replace("'", "''");
                        // priorityToneID is always written as 0 for converted zones.
                        u4sql = u4sql + string.Format(@"insert into tabZone(ID, Name, ModifyByDevice, priorityToneID) values('{0}','{1}','{2}','{3}');"
                                                , dtZone.Rows[i]["ZoneNo"], zName, modifyByDevice, 0) + Environment.NewLine;

                        //convert receive mode
                        if (znRm != null && znRm.Count == 16)
                        {
                            // This loop is reached only when the zone has exactly 16 mode entries;
                            // any other count leaves the zone with no receiving-mode rows.
                            foreach (var rm in znRm)
                            {
                                // Knobs whose CurrentMode is 0 or negative are left out.
                                if (rm.CurrentMode <= 0)
                                {
                                    continue;
                                }
                                // Each knob gets its own scan-setting ID, ZoneNo times 100 plus
                                // KnobIndex, used for both the multi-channel and free scan
                                // settings. Zone 3 knob 7 gives 307, while the dual-channel
                                // setting is written as 0.
                                int scanSettingId = Convert.ToInt32(dtZone.Rows[i]["ZoneNo"]) * 100 + rm.KnobIndex;
                                string cName = string.IsNullOrEmpty(rm.ChannelName) ? "" : rm.ChannelName.Replace("'", "''");

                                int cMode = rm.CurrentMode;
                                // Mode values are remapped: 65 becomes 1, 33 becomes 32, and 36
                                // and 68 become 4. Every other positive value passes through
                                // unchanged, and the result is written as both SupportedMode and
                                // CurrentMode.
                                if (rm.CurrentMode == 65)
                                {
                                        cMode = 1;
                                }
                                else if (rm.CurrentMode == 33)
                                {
                                        cMode = 32;
                                }
                                else if (rm.CurrentMode == 36 || rm.CurrentMode == 68)
                                {
                                        cMode = 4;
                                }

                                u4sql = u4sql + string.Format(@"insert into tabReceivingMode(ZoneID,knobID,SupportedMode,CurrentMode,DualCHScanSettingID,MultiCHScanSettingID,FreeScanSettingID,CreateFlag,Name,CtCdRequest,ColorCodeRequest,NACRequest) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}');"
                                     , dtZone.Rows[i]["ZoneNo"], rm.KnobIndex, cMode, cMode, 0, scanSettingId, scanSettingId, 1, cName, 1, 1, 1) + Environment.NewLine;

                                //convert custom announcement file
                                if (InitSet.Instance.CurrentRadioType == RadioType.G4)
                                {
                                    // For G4 radios only, each written knob gets an announcement
                                    // file named from its AlertToneID padded to three digits, so 7
                                    // gives "G4-ChVoice-007.dat". PadLeft never shortens, so 1234
                                    // stays four digits.
                                    fileName = string.Format(@"G4-ChVoice-{0}.dat", rm.AlertToneID.ToString().PadLeft(3, '0'));
                                    u4sql = u4sql + string.Format(@"insert into tabChannelAnnouncement(ZoneID, ChannelID, FileName) values('{0}','{1}','{2}');"
                                                , dtZone.Rows[i]["ZoneNo"], rm.KnobIndex, fileName) + Environment.NewLine;
                                }

                            }
                        }
                    }
                }

            }
            catch (Exception ex)
            {
                // Errors from the queries, the repository or any integer parse are reported here,
                // and zone rows already appended stay in u4sql.
                errorMsg = "convertZoneAndReceivingMode Error:" + ex.Message;
                return false;
            }
            finally
            {
                if (u4Dal != null) u4Dal = null;
                if (sqlB != null) sqlB = null;
            }
            return true;
        }

        #endregion

        #region convertSingleCH
        /// <summary>
        /// Loads every source table the channel converters need once, then walks
        /// tabSingleConvCHKnob. For each knob row it builds the zone-channel, channel,
        /// receive-group, signaling, contact and receive-behavior statements in that order.
        /// </summary>
        private bool convertSingleCH(string ppsDB, ref string u4sql, ref string errorMsg)
        {
            try
            {
                SQLiteDataBase sqlB = new SQLiteDataBase(ppsDB);
                string sqlStr = string.Format(@"select * from tabSingleConvCHKnob;");
                DataTable dtchannelKob = sqlB.ExcDataTable(sqlStr, "");

                string sqlStrFreq = string.Format(@"select * from tabConvFreqList;");
                DataTable dtFreList = sqlB.ExcDataTable(sqlStrFreq, "");

                string sqlStrRm = "";
                // G4 radios read receiving modes from their own table; every other radio type uses
                // tabReceivingMode_New.
                if (InitSet.Instance.CurrentRadioType == RadioType.G4)
                {
                    sqlStrRm = string.Format(@"select * from tabReceivingMode_NewG4;");
                }
                else
                {
                    sqlStrRm = string.Format(@"select * from tabReceivingMode_New;");
                }

                DataTable dtReceiveMode = sqlB.ExcDataTable(sqlStrRm, "");
                string sqlStrPro = string.Format(@"select * from tabProtocolSetting;");
                DataTable dtProSetting = sqlB.ExcDataTable(sqlStrPro, "");
                string sqlStrRG = string.Format(@"select * from tabChannelGroup;");
                DataTable dtRecvGroup = sqlB.ExcDataTable(sqlStrRG, "");
                string sqlStrG = string.Format(@"select * from tabGroupMembers_New;");
                DataTable dtGroup = sqlB.ExcDataTable(sqlStrG, "");
                string sqlStrG2 = string.Format(@"select * from tabGroupAddress");
                DataTable dtGroupAddr = sqlB.ExcDataTable(sqlStrG2, "");
                string sqlStrM2 = string.Format(@"select * from tabMemberAddress");
                DataTable dtMemberAddr = sqlB.ExcDataTable(sqlStrM2, "");
                string sqlStrTT = string.Format(@"select * from tabTwoToneSignaling;");
                DataTable dtTwoTone = sqlB.ExcDataTable(sqlStrTT, "");
                string sqlStrFT = string.Format(@"select * from tabFiveToneSignaling;");
                DataTable dtFiveTone = sqlB.ExcDataTable(sqlStrFT, "");
                string sqlStrFT2 = string.Format(@"select * from tabFiveToneFreqSets;");
                DataTable dtFreqSets = sqlB.ExcDataTable(sqlStrFT2, "");
                string sqlStrFT3 = string.Format(@"select * from tabFiveToneRepeaterSetting;");
                DataTable dt5ToneRepeater = sqlB.ExcDataTable(sqlStrFT3, "");
                string sqlStrMDC = string.Format(@"select * from tabMDCUDCSignaling;");
                DataTable dtMdcUdc = sqlB.ExcDataTable(sqlStrMDC, "");
                string sqlStrMDC2 = string.Format(@"select * from tabMDCRepeaterSetting;");
                DataTable dtMdcRepeater = sqlB.ExcDataTable(sqlStrMDC2, "");
                string sqlStrDMR = string.Format(@"select * from tabDMRSignaling;");
                DataTable dtDMR = sqlB.ExcDataTable(sqlStrDMR, "");
                string sqlStrDMR2 = string.Format(@"select * from tabDMRRepeaterSetting;");
                DataTable dtDMRRepeater = sqlB.ExcDataTable(sqlStrDMR2, "");
                string sqlStrP25 = string.Format(@"select * from tabP25Signaling;");
                DataTable dtP25 = sqlB.ExcDataTable(sqlStrP25, "");
                string sqlStrG3 = string.Format(@"select * from tabGroup_New;");
                DataTable dtGroup_New = sqlB.ExcDataTable(sqlStrG3, "");
                // The two P25T tables are read with explicit column lists and are passed only to
                // convertChannel.
                string sqlStrT2Enable = @"SELECT ChannelID,GroupID,Enable2TSubGroup FROM tabP25TSubGroupEnable";
                DataTable dtt2Enable = sqlB.ExcDataTable(sqlStrT2Enable, "");

                string sqlStrT2 = @"SELECT ChannelID,GroupID,SubGroupID,SeqNo FROM tabP25TChannelSubGroup";
                DataTable dtT2 = sqlB.ExcDataTable(sqlStrT2, "");
                if (dtchannelKob != null && dtchannelKob.Rows.Count > 0)
                {
                    for (int i = 0; i < dtchannelKob.Rows.Count; i++)
                    {
                        //convert zone-channel list------------------------------------
                        string zoneChSQL = "";
                        // Each helper writes into a fresh local string that is appended only after
                        // it returns true, so a failing helper's partial output is dropped.
                        // Fragments from earlier rows and steps remain in u4sql, and setting
                        // errorMsg is left to the helper.
                        if (!convertZoneChannelList(dtchannelKob.Rows[i], ref zoneChSQL, ref errorMsg))
                        {
                            return false;
                        }
                        u4sql = u4sql + zoneChSQL;

                        //convert channel---------------------------------------------
                        string chSQL = "";
                        if (!convertChannel(dtFreList, dtProSetting, dtReceiveMode, dtchannelKob.Rows[i], dtt2Enable, dtT2, ref chSQL, ref errorMsg))
                        {
                            return false;
                        }
                        u4sql = u4sql + chSQL;

                        //convert RecvGroup---------------------------------------------
                        string recvGSQL = "";
                        if (!convertRecvGroupAndRecvSaList(dtRecvGroup, dtProSetting, dtchannelKob.Rows[i], ref recvGSQL, ref errorMsg))
                        {
                            return false;
                        }
                        u4sql = u4sql + recvGSQL;
                        //convert Signaling---------------------------------------------
                        string signalingSQL = "";
                        if (!convertSignaling(dtProSetting, dtTwoTone, dtFiveTone, dtFreqSets, dt5ToneRepeater, dtMdcUdc, dtMdcRepeater, dtDMR, dtDMRRepeater, dtP25,
                            dtchannelKob.Rows[i], ref signalingSQL, ref errorMsg))
                        {
                            return false;
                        }
                        u4sql = u4sql + signalingSQL;

                        //convert contact--------------------------------------------------------
                        string contactSQL = "";
                        if (!convertContactOfChan(dtRecvGroup, dtGroup, dtGroupAddr, dtMemberAddr, dtProSetting, dtchannelKob.Rows[i],
                             ref contactSQL, ref errorMsg))
                        {
                            return false;
                        }
                        u4sql = u4sql + contactSQL;

                        //convert recvBe for contact
                        string recvBSQL = "";
                        if (!convertRecvBehaviorByContactID(dtRecvGroup, dtchannelKob.Rows[i], dtGroup_New, dtProSetting, ref recvBSQL, ref errorMsg))
                        {
                            return false;
                        }
                        u4sql = u4sql + recvBSQL;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions thrown by the table queries or by any helper end up here.
                errorMsg = "convertSingleCH Error:" + ex.Message;
                return false;
            }
            return true;

        }
        #endregion
    }
}
