/*
 * Converts zone, receiving-mode and conventional channel settings read from a source SQLite
 * database into SQL statement text that is appended to a caller-supplied string.
 * convertZoneAndReceivingMode emits zone, knob and, on G4 radios, channel-announcement rows.
 * convertSingleCH loads every lookup table once and then runs six converters in a fixed order for
 * each knob row of tabSingleConvCHKnob, concatenating their output. convertChannel builds the
 * channel rows and relies on the channel, zone and group ID maps and on m_ppsDb, which must be
 * filled before it runs. Every converter reports failure by returning false with a message in
 * errorMsg.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using PelsaVan.Business;
using ValnoLia.U3.SQLite;
using System.Data;
using PelsaVan.ZoneData;
using PelsaVan.Config;

namespace PelsaVan.Programming.version
{
    public partial class PPSU4ParamConverter_01P22 : PPSU4ParamConverterBase
    {
        /// <summary>
        /// Maps a key of the form "oldGroupID_oldSubGroupID" (for example "12_34") to a new group
        /// ID string, which convertChannel then resolves through m_groupMap to a contact ID. It
        /// must be filled before convertChannel handles a protocol-8 channel that has sub-groups
        /// enabled.
        /// </summary>
        protected Dictionary<string, string> m_P25CGroupSubGroup_NewGroupID_MapTable;

        /// <summary>
        /// Appends zone, receiving-mode and G4 announcement inserts to u4sql and returns true; any
        /// exception is turned into errorMsg and the method returns false. Statements appended
        /// before the exception stay in u4sql.
        /// </summary>
        private bool convertZoneAndReceivingMode(string ppsDB, ref string u4sql, ref string errorMsg)
        {
            // Two accessors are opened on the same file: the repository supplies the per-knob
            // receiving modes and the raw database runs the zone queries.
            U4PPSDataRepository db = null;
            SQLiteDataBase db2 = null;
            string channelName = "Test";

            try
            {
                db = new U4PPSDataRepository(ppsDB);
                db2 = new SQLiteDataBase(ppsDB);

                // Each row of tabZone_New becomes one tabZone row whose ID is the source ZoneNo.
                string sql = string.Format("select ID,ZoneNo,Name,Note from tabZone_New;");

                DataTable dt = db2.ExcDataTable(sql, "");

                //获得zone每个knob上的设置列表
                List<ReceivingMode> receivingModeLst = db.GetAllZoneRecevingModeLst();

                // With no zones, nothing is appended and the method still returns true.
                if (dt != null && dt.Rows.Count > 0)
                {
                    // The zone with the lowest ZoneNo becomes the current zone. For example, zones
                    // 3, 5 and 9 give CurrentZoneID '3'.
                    sql = string.Format("select Min(ZoneNo) as minZoneNo from tabZone_New;");
                    DataTable dt2 = db2.ExcDataTable(sql, "");
                    u4sql += string.Format("update tabCurrentZone set CurrentZoneID ='{0}' ;", dt2.Rows[0]["minZoneNo"]) + Environment.NewLine;

                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Collects the receiving modes whose ZoneID equals this row's ZoneNo, so
                        // each zone sees only its own knobs.
                        List<ReceivingMode> ll = receivingModeLst.FindAll(r => r.ZoneID == Convert.ToInt32(dt.Rows[i]["ZoneNo"]));
                        int ModifyByDevice = 1;
                        // ModifyByDevice is 1 when every knob of the zone has CurrentMode 0, and 0
                        // as soon as one knob has a non-zero mode.
                        if (ll == null || !ll.Exists(r => r.CurrentMode != 0))
                        {
                            ModifyByDevice = 1;
                        }
                        else
                        {
                            ModifyByDevice = 0;
                        }

                        // Single quotes are doubled so that the name stays inside its quoted SQL
                        // string literal.
                        string Name = string.IsNullOrEmpty(dt.Rows[i]["Name"].ToString()) ? "" : dt.Rows[i]["Name"].ToString().Replace("'", "''");
                        u4sql += string.Format("insert into tabZone(ID, Name, ModifyByDevice, priorityToneID) values('{0}','{1}','{2}','{3}');", dt.Rows[i]["ZoneNo"], Name, ModifyByDevice, 0) + Environment.NewLine;

                        // Knob rows are emitted only when the zone has exactly 16 receiving modes.
                        // A zone with any other count gets only its tabZone row.
                        if (ll != null && ll.Count == 16)
                        {
                            foreach (ReceivingMode reMode in ll)
                            {
                                // Knobs whose CurrentMode is 0 or below produce no
                                // tabReceivingMode row.
                                if (reMode.CurrentMode > 0)
                                {
                                    // Gives each zone and knob pair its own scan-setting ID. For
                                    // example, ZoneNo 3 and knob 7 give 307, which is written as
                                    // both the multi-channel and the free scan setting ID.
                                    int multiSetID = Convert.ToInt32(dt.Rows[i]["ZoneNo"]) * 100 + reMode.KnobIndex;
                                    string ChannelName = string.IsNullOrEmpty(reMode.ChannelName) ? "" : reMode.ChannelName.Replace("'", "''");
                                    int CurrentMode = reMode.CurrentMode;
                                    // Translates the source mode value into the target value: 65
                                    // becomes 1, 33 becomes 32, 36 and 68 become 4, and 48 becomes
                                    // 64. Any other value is kept as it is.
                                    switch (reMode.CurrentMode)
                                    {
                                        case 65:
                                            CurrentMode = 1;
                                            break;
                                        case 33:
                                            CurrentMode = 32;
                                            break;
                                        case 36:
                                        case 68:
                                            CurrentMode = 4;
                                            break;
                                        case 48:
                                            CurrentMode = 64;
                                            break;
                                    }

                                    // The translated mode is written as both SupportedMode and
                                    // CurrentMode. The dual-channel scan setting ID is fixed at 0,
                                    // and the request flags and CreateFlag are all 1.
                                    u4sql += string.Format("insert into tabReceivingMode(ZoneID,knobID,SupportedMode,CurrentMode,DualCHScanSettingID,MultiCHScanSettingID,FreeScanSettingID,CreateFlag,Name,CtCdRequest,ColorCodeRequest,NACRequest) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}');",
                                        dt.Rows[i]["ZoneNo"], reMode.KnobIndex, CurrentMode, CurrentMode, 0, multiSetID, multiSetID, 1, ChannelName, 1, 1, 1) + Environment.NewLine;

                                    // Only G4 radios get a channel announcement file per knob.
                                    if (InitSet.Instance.CurrentRadioType == RadioType.G4)
                                    {
                                        
                                        // The alert tone ID is left-padded to three digits. For
                                        // example, AlertToneID 5 gives "G4-ChVoice-005.dat".
                                        channelName = string.Format("G4-ChVoice-{0}.dat", reMode.AlertToneID.ToString().PadLeft(3, '0'));
                                        u4sql += string.Format("insert into tabChannelAnnouncement(ZoneID, ChannelID, FileName) values('{0}','{1}','{2}');", dt.Rows[i]["ZoneNo"], reMode.KnobIndex, channelName) + Environment.NewLine;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // The method name is prefixed so the caller can tell which conversion step failed.
                errorMsg = "convertZoneAndReceivingMode Error:" + e.Message;
                return false;
            }
            finally
            {
                // Only the local references are cleared here; no connection is closed in this
                // block.
                if (db != null)
                    db = null;

                if (db2 != null)
                    db2 = null;
            }
            return true;
        }


        /// <summary>
        /// Walks every row of tabSingleConvCHKnob and, for each, calls convertZoneChannelList,
        /// convertChannel, convertRecvGroupAndRecvSaList, convertSignaling, convertContactOfChan
        /// and convertRecvBehaviorByContactID in that order. Each step's output is appended to
        /// u4sql only after that step succeeds. The first failure returns false at once, and the
        /// statements already appended for earlier rows and steps remain in u4sql.
        /// </summary>
        private bool convertSingleCH(string ppsDB, ref string u4sql, ref string errorMsg)
        {
            try
            {
                // Every table is read once, before the loop, so the per-row converters filter them
                // in memory instead of querying again.
                SQLiteDataBase db = new SQLiteDataBase(ppsDB);
                string sql = string.Format("select * from tabSingleConvCHKnob;");
                DataTable tabSingleConvCHKnob = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabConvFreqList;");
                DataTable tabConvFreqList = db.ExcDataTable(sql, "");
                string tabName = "";

                // G4 radios keep their receiving-mode rows in a separate source table. Both tables
                // are passed on as tabReceivingMode.
                if (InitSet.Instance.CurrentRadioType == RadioType.G4)
                {
                    tabName = string.Format("select * from tabReceivingMode_NewG4;");
                }
                else
                {
                    tabName = string.Format("select * from tabReceivingMode_New;");
                }

                DataTable tabReceivingMode = db.ExcDataTable(tabName, "");
                sql = string.Format("select * from tabProtocolSetting;");
                DataTable tabProtocolSetting = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabChannelGroup;");
                DataTable tabChannelGroup = db.ExcDataTable(sql, "");

                sql = string.Format("select * from tabGroupMembers_New;");
                DataTable tabGroupMembers = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabGroupAddress");
                DataTable tabGroupAddr = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabMemberAddress");
                DataTable tabMemberAddress = db.ExcDataTable(sql, "");

                sql = string.Format("select * from tabTwoToneSignaling;");
                DataTable tabTwoToneSignaling = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabFiveToneSignaling;");
                DataTable tabFiveToneSignaling = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabFiveToneFreqSets;");
                DataTable tabFiveToneFreqSets = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabFiveToneRepeaterSetting;");
                DataTable tabFiveToneRepeaterSetting = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabMDCUDCSignaling;");
                DataTable tabMDCUDCSignaling = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabMDCRepeaterSetting;");
                DataTable tabMDCRepeaterSetting = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabDMRSignaling;");
                DataTable tabDMRSignaling = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabDMRRepeaterSetting;");
                DataTable tabDMRRepeaterSetting = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabP25Signaling;");
                DataTable tabP25Signaling = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabGroup_New;");
                DataTable tabP25Group = db.ExcDataTable(sql, "");
                // These two queries name their columns explicitly; convertChannel uses them only
                // for protocol-8 channels.
                string tblTSubGroupEnable = "SELECT ChannelID,GroupID,Enable2TSubGroup FROM tabP25TSubGroupEnable";
                DataTable tabP25TSubGroupEnable = db.ExcDataTable(tblTSubGroupEnable, "");
                string tblTSubGroupCfg = "SELECT ChannelID,GroupID,SubGroupID,SeqNo FROM tabP25TChannelSubGroup";
                DataTable tabP25TChannelSubGroup = db.ExcDataTable(tblTSubGroupCfg, "");
                // An empty or missing knob table appends nothing and returns true.
                if (tabSingleConvCHKnob != null && tabSingleConvCHKnob.Rows.Count > 0)
                {
                    for (int i = 0; i < tabSingleConvCHKnob.Rows.Count; i++)
                    {
                        // Each step writes into its own fresh string so that the output of a
                        // failed step is never appended.
                        string s1 = "";

                        if (!this.convertZoneChannelList(tabSingleConvCHKnob.Rows[i], ref s1, ref errorMsg))
                        {
                            return false;
                        }

                        u4sql += s1;
                        string s2 = "";

                        if (!this.convertChannel(tabConvFreqList, tabProtocolSetting, tabReceivingMode, tabSingleConvCHKnob.Rows[i],tabP25TSubGroupEnable, tabP25TChannelSubGroup, ref s2, ref errorMsg))
                        {
                            return false;
                        }

                        u4sql += s2;
                        string s3 = "";

                        if (!this.convertRecvGroupAndRecvSaList(tabChannelGroup, tabProtocolSetting, tabSingleConvCHKnob.Rows[i], ref s3, ref errorMsg))
                        {
                            return false;
                        }

                        u4sql += s3;
                        string s4 = "";

                        if (!this.convertSignaling(tabProtocolSetting, tabTwoToneSignaling, tabFiveToneSignaling, tabFiveToneFreqSets, tabFiveToneRepeaterSetting, tabMDCUDCSignaling, tabMDCRepeaterSetting, tabDMRSignaling, tabDMRRepeaterSetting, tabP25Signaling, tabSingleConvCHKnob.Rows[i], ref s4, ref errorMsg))
                        {
                            return false;
                        }

                        u4sql += s4;
                        string s5 = "";

                        if (!this.convertContactOfChan(tabChannelGroup, tabGroupMembers, tabGroupAddr, tabMemberAddress, tabProtocolSetting, tabSingleConvCHKnob.Rows[i], ref s5, ref errorMsg))
                        {
                            return false;
                        }

                        u4sql += s5;
                        string s6 = "";

                        if (!this.convertRecvBehaviorByContactID(tabChannelGroup, tabSingleConvCHKnob.Rows[i], tabP25Group, tabProtocolSetting, ref s6, ref errorMsg))
                        {
                            return false;
                        }

                        u4sql += s6;
                    }
                }
            }
            catch (Exception ex)
            {
                errorMsg = "convertSingleCH Error:" + ex.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds the channel, advanced-info, function, voice-call, reset-mode, R2R, alert-mode and
        /// call-record inserts for one knob row. It returns false without appending anything when
        /// the channel ID, the frequency row, the receiving-mode row, the zone or the protocol
        /// setting cannot be resolved. When the zone is missing, errorMsg is left unchanged. All
        /// other values are copied from the knob row or set to fixed defaults.
        /// </summary>
        protected virtual bool convertChannel(DataTable tabConvFreqList, DataTable tabProtocolSetting, DataTable tabReceivingMode, DataRow singleConvCHKnob, DataTable tabP25TSubGroupEnable, DataTable tabP25TChannelSubGroup, ref string u4Sql, ref string errorMsg)
        {
            SChannel channel = new SChannel();
            SChannelAdvInfo chnAdvInfo = new SChannelAdvInfo();
            string channelID = singleConvCHKnob["ChannelID"].ToString();
            int _channelID = 0;

            // The source ChannelID string is replaced by the integer ID already assigned in
            // m_channelMap, and that integer becomes the primary key of every row emitted here.
            if (m_channelMap.ContainsKey(channelID))
            {
                _channelID = m_channelMap[channelID];
            }
            else
            {
                errorMsg = "Can not find ChannelID in ChannelMap";
                return false;
            }

            string convFreqID = singleConvCHKnob["ConvFreqID"].ToString();
            // Exactly one frequency row is expected per ConvFreqID; only the first match is used.
            DataRow[] freqRow = tabConvFreqList.Select(string.Format("FreqID='{0}'", convFreqID));

            if (freqRow == null || freqRow.Length <= 0)
            {
                errorMsg = "Can not find FreqID in tabConvFreqList";
                return false;
            }
            else
            {
                string ZoneID = singleConvCHKnob["ZoneID"].ToString();
                string KnobIndex = singleConvCHKnob["KnobIndex"].ToString();
                // The receiving-mode row is matched on the zone and knob pair. It provides the
                // channel name and the CurrentMode values used for squelch logic.
                DataRow[] chRow = tabReceivingMode.Select(string.Format("ZoneID='{0}' and KnobIndex='{1}'", ZoneID, KnobIndex));

                if (chRow == null || chRow.Length <= 0)
                {
                    errorMsg = "Can not find ChannelName in tabReceivingMode";
                    return false;
                }
                else
                {
                    // The source ZoneID is translated through m_ZoneMap. The result is used only
                    // for the call-record row.
                    if (!m_ZoneMap.ContainsKey(ZoneID))
                    {
                        return false;
                    }
                    else
                    {
                        int ZID = m_ZoneMap[ZoneID];
                        int protocolSettingID = -1;
                        string protocolSettingID_n = singleConvCHKnob["ProtocolSettingID"].ToString();

                        // One fixed ID string skips the lookup and gives protocol type 0. Any
                        // other ID must exist in tabProtocolSetting, and that row's ProtocolType
                        // column becomes the protocol number used by every later branch.
                        if (protocolSettingID_n == "0000000000000000")
                        {
                            protocolSettingID = 0;
                        }
                        else
                        {
                            DataRow[] protocolSettingRow;

                            if (tabProtocolSetting.Rows.Count > 0)
                                protocolSettingRow = tabProtocolSetting.Select(string.Format("ID='{0}'", protocolSettingID_n));
                            else
                                protocolSettingRow = null;

                            if (protocolSettingRow == null || protocolSettingRow.Length <= 0)
                            {
                                errorMsg = "Can not find ProtocolID in tabProtocolSetting";
                                return false;
                            }

                            protocolSettingID = Convert.ToInt32(protocolSettingRow[0]["ProtocolType"]);
                        }

                        channel.ID = _channelID;
                        channel.Name = string.IsNullOrEmpty(chRow[0]["ChannelName"].ToString()) ? "" : chRow[0]["ChannelName"].ToString().Replace("'", "''");
                        // G4 channels are always written as non-repeater. On other radios, a
                        // TransmitMode of 0 in the frequency row gives IsSupportRepeater 1, and
                        // any other value gives 0.
                        if (InitSet.Instance.CurrentRadioType == RadioType.G4)
                        {
                            channel.IsSupportRepeater = 0;
                        }
                        else
                        {
                            channel.IsSupportRepeater = Convert.ToInt32(freqRow[0]["TransmitMode"]) == 0 ? 1 : 0;
                        }

                        // Frequencies and bandwidths are copied from the frequency row, converted
                        // to Int32.
                        channel.RxFrequency = Convert.ToInt32(freqRow[0]["RxFreq"]);
                        channel.TxFrequency = Convert.ToInt32(freqRow[0]["TxFreq"]);
                        channel.RxChanBandWidth = Convert.ToInt32(freqRow[0]["RxBandWidth"]);
                        channel.TxChanBandWidth = Convert.ToInt32(freqRow[0]["TxBandWidth"]);

                        chnAdvInfo.ID = _channelID;
                        chnAdvInfo.ChannelType = 0;
                        int mode = 0;
                        int chMode = 0;

                        // When several receiving-mode rows match, the last one with CurrentMode 1
                        // or 33 decides the result: 1 gives mode 0 and 33 gives mode 1. Other
                        // values leave the previous result in place, and mode starts at 0.
                        foreach (DataRow dr in chRow)
                        {
                            chMode = Convert.ToInt32(dr["CurrentMode"].ToString());
                            if (chMode == 1)
                            {
                                mode = 0;
                            }
                            else if (chMode == 33)
                            {
                                mode = 1;
                            }
                        }

                        chnAdvInfo.AutoMute = 1;
                        chnAdvInfo.SideTone = 0;
                        chnAdvInfo.AudioSquelchType = 1;
                        // GetSquelchValue turns the single AudioSquelch level into both the
                        // carrier and the SINAD squelch settings, returned through out parameters.
                        GetSquelchValue(Convert.ToInt32(singleConvCHKnob["AudioSquelch"]), out chnAdvInfo.CarrierSquelchSetting, out chnAdvInfo.SINADSquelchSetting);
                        chnAdvInfo.Emphasis = Convert.ToInt32(singleConvCHKnob["Emphasis"]);
                        chnAdvInfo.Compander = Convert.ToInt32(singleConvCHKnob["Compander"]);
                        chnAdvInfo.MsgRetries = 2;
                        chnAdvInfo.RFActivityTimeout = 500;
                        chnAdvInfo.UniLongDataEnable = 0;

                        // Protocols 0, 1, 2, 5 and 7 take the squelch logic computed from the
                        // receiving mode, while protocols 4 and 8 force 0. Other protocol numbers
                        // leave the field unassigned here.
                        if (protocolSettingID == 0 || protocolSettingID == 1 || protocolSettingID == 2 ||
                            protocolSettingID == 5 || protocolSettingID == 7)
                        {
                            chnAdvInfo.SignallingSquelchLogic = mode;
                        }
                        else if (protocolSettingID == 8 || protocolSettingID == 4)
                        {
                            chnAdvInfo.SignallingSquelchLogic = 0;
                        }

                        // Only protocol 8 keeps the knob's SquelchOption, and only when it is 0 or
                        // 1. Any other stored value, and every other protocol, is written as 0.
                        if (protocolSettingID == 8)
                        {
                            chnAdvInfo.SquelchOption = Convert.ToInt32(singleConvCHKnob["SquelchOption"]);

                            if (chnAdvInfo.SquelchOption != 0 && chnAdvInfo.SquelchOption != 1)
                            {
                                chnAdvInfo.SquelchOption = 0;
                            }
                        }
                        else
                        {
                            chnAdvInfo.SquelchOption = 0;
                        }
                        
                        chnAdvInfo.ColorCode = Convert.ToInt32(singleConvCHKnob["RxColorCode"]);
                        chnAdvInfo.NAC = Convert.ToInt32(singleConvCHKnob["RxNAC"]);
                        string defGroupID = singleConvCHKnob["DefaultGroupID"].ToString();

                        // A default group that is missing from m_groupMap gives DefaultCallID 0
                        // instead of a failure.
                        if (!m_groupMap.ContainsKey(defGroupID))
                        {
                            chnAdvInfo.DefaultCallID = 0;
                        }
                        else
                        {
                            chnAdvInfo.DefaultCallID = m_groupMap[defGroupID];
                        }

                        chnAdvInfo.ATGID = 0;

                        // The transmit signalling fields come from the knob's receive-side
                        // columns, with both Ste flags fixed at 1.
                        chnAdvInfo.TaTxSaType = Convert.ToInt32(singleConvCHKnob["RxSaType"]);
                        chnAdvInfo.TaTxCtFreq = Convert.ToInt32(singleConvCHKnob["RxCTFreq"]);
                        chnAdvInfo.TaTxCtSte = 1;
                        chnAdvInfo.TaTxCdCodeWord = Convert.ToInt32(singleConvCHKnob["RxCDCodeWord"]);
                        chnAdvInfo.TaTxCdSte = 1;
                        chnAdvInfo.TaTxCdModSense = Convert.ToInt32(singleConvCHKnob["RxCDModSense"]);

                        // The power-saving receiver-off duration is chosen by protocol number.
                        // Protocols 0, 5, 7 and any unlisted number get Time100; protocols 2, 4, 8
                        // and 9 get Disable; protocol 1 depends on its two-tone frequency set.
                        switch (protocolSettingID)
                        {
                            case 0:
                                chnAdvInfo.PowerSavingRxOffDur = (int)PowerSavingEnum.Time100;
                                break;
                            case 1:
                                // For protocol 1, the protocol setting ID is also used as the ID
                                // of the matching tabTwoToneSignaling row, and that row is read
                                // from m_ppsDb.
                                string sqlstr = string.Format("select * from tabTwoToneSignaling where ID='{0}';", protocolSettingID_n);
                                DataTable tblTwoToneSignaling = m_ppsDb.ExcDataTable(sqlstr, "");

                                if (tblTwoToneSignaling != null)
                                {
                                    DataRow[] twoToneSingalings = tblTwoToneSignaling.Select(string.Format("ID='{0}'", protocolSettingID_n));
                                    
                                    if (twoToneSingalings != null && twoToneSingalings.Length > 0)
                                    {
                                        int FreqSetID = Convert.ToInt32(twoToneSingalings[0]["FreqSetID"]);

                                        // FreqSetID 1 and 2 give Time600, 3 and 5 give Time1600, 4
                                        // gives Time350 and 6 gives Disable. Any other set ID, or
                                        // a missing row, leaves the duration unassigned here.
                                        switch (FreqSetID)
                                        {
                                            case 1:
                                                chnAdvInfo.PowerSavingRxOffDur = (int)PowerSavingEnum.Time600;
                                                break;
                                            case 2:
                                                chnAdvInfo.PowerSavingRxOffDur = (int)PowerSavingEnum.Time600;
                                                break;
                                            case 3:
                                                chnAdvInfo.PowerSavingRxOffDur = (int)PowerSavingEnum.Time1600;
                                                break;
                                            case 4:
                                                chnAdvInfo.PowerSavingRxOffDur = (int)PowerSavingEnum.Time350;
                                                break;
                                            case 5:
                                                chnAdvInfo.PowerSavingRxOffDur = (int)PowerSavingEnum.Time1600;
                                                break;
                                            case 6:
                                                chnAdvInfo.PowerSavingRxOffDur = (int)PowerSavingEnum.Disable;
                                                break;
                                        }
                                    }
                                }
                                break;
                            case 2:
                                chnAdvInfo.PowerSavingRxOffDur = (int)PowerSavingEnum.Disable;
                                break;
                            case 5:
                                chnAdvInfo.PowerSavingRxOffDur = (int)PowerSavingEnum.Time100;
                                break;
                            case 7:
                                chnAdvInfo.PowerSavingRxOffDur = (int)PowerSavingEnum.Time100;
                                break;
                            case 4:
                                chnAdvInfo.PowerSavingRxOffDur = (int)PowerSavingEnum.Disable;
                                break;
                            case 8:
                                chnAdvInfo.PowerSavingRxOffDur = (int)PowerSavingEnum.Disable;
                                break;
                            case 9:
                                chnAdvInfo.PowerSavingRxOffDur = (int)PowerSavingEnum.Disable;
                                break;
                            default:
                                chnAdvInfo.PowerSavingRxOffDur = (int)PowerSavingEnum.Time100;
                                break;
                        }

                        // The name was quote-escaped above. The remaining values are numeric, so
                        // they are formatted directly into the literal.
                        u4Sql += string.Format("insert into tabChannel(ID,Name,isSupportRepeater,RXFrequency,TXFrequency,RxChanBandWidth,TxChanBandWidth) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');",
                            channel.ID, channel.Name, channel.IsSupportRepeater, channel.RxFrequency, channel.TxFrequency, channel.RxChanBandWidth, channel.TxChanBandWidth) + Environment.NewLine;

                        u4Sql += string.Format(@"insert into tabChannelAdvInfo(ID,ChannelType,SignallingSquechLogic,AutoMute,SideTone,AudioSquelchType,CarrierSquelchSetting,SINADSquelchSetting,Emphasis,Compander,MsgRetries,RFActivityTimeout,UniLongDataEnable,ColorCode,NAC,DefaultCallID,ATGID,TaTxSaType,
                                   TaTxCtFreq,TaTxCtSte,TaTxCdCodeWord,TaTxCdSte,TaTxCdModSense,SquelchOption,PowerSavingRxOffDur) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}','{13}','{14}','{15}','{16}','{17}','{18}','{19}','{20}','{21}','{22}','{23}','{24}');",
                          chnAdvInfo.ID, chnAdvInfo.ChannelType, chnAdvInfo.SignallingSquelchLogic, chnAdvInfo.AutoMute, chnAdvInfo.SideTone, chnAdvInfo.AudioSquelchType, chnAdvInfo.CarrierSquelchSetting, chnAdvInfo.SINADSquelchSetting, chnAdvInfo.Emphasis, chnAdvInfo.Compander, chnAdvInfo.MsgRetries, 
                                    chnAdvInfo.RFActivityTimeout, chnAdvInfo.UniLongDataEnable, chnAdvInfo.ColorCode, chnAdvInfo.NAC, chnAdvInfo.DefaultCallID, chnAdvInfo.ATGID, chnAdvInfo.TaTxSaType,
                                    chnAdvInfo.TaTxCtFreq, chnAdvInfo.TaTxCtSte, chnAdvInfo.TaTxCdCodeWord, chnAdvInfo.TaTxCdSte, chnAdvInfo.TaTxCdModSense, chnAdvInfo.SquelchOption, chnAdvInfo.PowerSavingRxOffDur) + Environment.NewLine;

                        if (InitSet.Instance.CurrentRadioType == RadioType.G4)
                        {
                            int PushToListen = Convert.ToInt32(singleConvCHKnob["PushToListen"].ToString());
                            int VoiceBuffering = 0;

                            // Voice buffering is written as 0 whenever push-to-listen is on.
                            // Otherwise the knob's VoiceBuffering value is used.
                            if (PushToListen > 0)
                            {
                                VoiceBuffering = 0;
                            }
                            else
                            {
                                VoiceBuffering = Convert.ToInt32(singleConvCHKnob["VoiceBuffering"].ToString());
                            }

                            // Values are positional, so their order must match the thirteen
                            // columns of tabFunctionOnOffOfChan. On G4, TransmitMode comes from
                            // the knob row and the last column holds the computed squelch mode. On
                            // other radios, TransmitMode comes from the frequency row and
                            // Encryption fills the fifth column.
                            u4Sql += string.Format(@"insert into tabFunctionOnOffOfChan values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}');",
                                _channelID, 0, 0, 0, 0, 0, 0, singleConvCHKnob["TransmitMode"], singleConvCHKnob["Privacy"], PushToListen, 0, VoiceBuffering, mode) + Environment.NewLine;
                        }
                        else
                        {
                            u4Sql += string.Format(@"insert into tabFunctionOnOffOfChan values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}', '{12}');",
                                _channelID, 0, 0, 0, singleConvCHKnob["Encryption"], 0, 0, freqRow[0]["TransmitMode"], singleConvCHKnob["Privacy"], singleConvCHKnob["PushToListen"], 0, 0, 0) + Environment.NewLine;
                        }


                        // Converts the knob's power level into a transmit power setting ID.
                        int _TxPowerSettingID = GetTxPowerSettingID(Convert.ToInt32(singleConvCHKnob["TxPowerLevel"]));

                        // The voice-call, R2R and reset-mode setting IDs are all the channel ID.
                        // This is why the tabVoiceCallSettings, tabR2RModeSetting and
                        // tabResetModeSetting rows below use _channelID as their key.
                        // RFPreformanceId is fixed at 1.
                        u4Sql += string.Format("insert into tabFunctionParamOfChan(ChannelID,VoiceCallSetID,TxPowerSettingID,rAndRSetID,RFPreformanceId,ResetModeSetID) values('{0}','{1}','{2}','{3}','{4}','{5}');",
                                _channelID, _channelID, _TxPowerSettingID, _channelID, 1, _channelID) + Environment.NewLine;

                        if (InitSet.Instance.CurrentRadioType == RadioType.G4)
                        {
                            if (protocolSettingID == (int)ChannelModeEnum.TwoToneGSelective || protocolSettingID == (int)ChannelModeEnum.FiveToneGSelective ||
                                protocolSettingID == (int)ChannelModeEnum.MDC1200_UDC100)
                            {
                                u4Sql += string.Format("insert into tabVoiceCallSettings(ID,DefaultCallID,HangTimeout,PenaltyTime) values('{0}','{1}','{2}','{3}');",
                                _channelID, 0, 0, 0) + Environment.NewLine;
                            }
                            else
                            {
                                u4Sql += string.Format("insert into tabVoiceCallSettings(ID,DefaultCallID,HangTimeout,PenaltyTime) values('{0}','{1}','{2}','{3}');",
                                    _channelID, 0, 0, 0) + Environment.NewLine;
                            }
                        }
                        else if (InitSet.Instance.CurrentRadioType == RadioType.U4)
                        {
                            u4Sql += string.Format("insert into tabVoiceCallSettings(ID,DefaultCallID,HangTimeout,PenaltyTime) values('{0}','{1}','{2}','{3}');",
                                _channelID, 0, singleConvCHKnob["HangTime"], 0) + Environment.NewLine;
                        }

                        // The reset mode, delay and carrier-off values come from the knob row.
                        // TGID stay is written as disabled with a time of 30.
                        u4Sql += string.Format("insert into tabResetModeSetting(ID,ResetModeClass,DelayNTime,EnableCarrierOffTime,CarrierOffDelayTime,EnableTgidStayTime,TgidStayTime) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');",
                            _channelID, singleConvCHKnob["ResetMode"], singleConvCHKnob["DelayNTime"], singleConvCHKnob["EnableCarrierOffTime"], singleConvCHKnob["CarrierOffDelayTime"], 0, 30) + Environment.NewLine;

                        u4Sql += string.Format("insert into tabR2RModeSetting(SettingID,Mode) values('{0}','{1}');",
                            _channelID, 0) + Environment.NewLine;
                        // The source alert mode is shifted down by one. For example, AlertMode 3
                        // becomes pattern 2.
                        int pattern = Convert.ToInt32(singleConvCHKnob["AlertMode"].ToString()) - 1;

                        // This statement and the call-record insert are appended without a
                        // trailing newline, so the next statement starts on the same line.
                        u4Sql += string.Format(@"insert into tabAlertModeSetting(id,ch_id,isOn,mode,time,TwoToneAlertType,TwoToneAlertDuration,FiveToneMdcAlertDuration,DigitalAlertDuration,DependOn) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}');",
                            _channelID, _channelID, 1, pattern, 2, 0, 2000, 2000, 2000, 0);

                        int RecordFlag = Convert.ToInt32(singleConvCHKnob["RecordFlag"].ToString());

                        // Recording flags above 1 are clamped to 1. Values of 0 or below pass
                        // through unchanged.
                        if (RecordFlag > 1)
                        {
                            RecordFlag = 1;
                        }

                        // The call-record row is keyed by the mapped zone ID and the numeric knob
                        // index rather than by the channel ID.
                        u4Sql += string.Format("insert into tabRecvVoiceCallRecordByChannel(ZoneID,KnobID,AllowRecord) values('{0}','{1}','{2}');", 
                            ZID, Convert.ToInt32(KnobIndex), RecordFlag);

                        //导入中继组的手台临时解决方法
                        if (protocolSettingID == 8)
                        {
                            string chkSql = string.Format("select * from tabGroup_New;");
                            DataTable tabP25ChkGroup = m_ppsDb.ExcDataTable(chkSql, "");
                            bool enable2TSubGroup = false;

                            // Two-tier sub-groups are read only for Engineer logins. For any other
                            // user type the flag stays false and no sub-group rows are added.
                            if (InitSet.Instance.LoginUserType == UserType.Engineer)
                            {
                                DataRow[] drTGrpEnRow = (null == tabP25TSubGroupEnable) || (tabP25TSubGroupEnable.Rows.Count <= 0) ? null : tabP25TSubGroupEnable.Select(string.Format("ChannelID='{0}'", channelID));
                                if ((null != drTGrpEnRow) && (drTGrpEnRow.Count() > 0))
                                {
                                    // Only the first enable row for the channel is read, and any
                                    // value above 0 turns the feature on.
                                    enable2TSubGroup = (Convert.ToInt32(drTGrpEnRow[0]["Enable2TSubGroup"].ToString())) > 0 ? true : false;
                                }
                            }

                            // Each sub-group row of the channel adds its mapped group as a contact
                            // and as a receive-group entry, both with signalling type 8.
                            if (enable2TSubGroup && (null != tabP25TChannelSubGroup) && (tabP25TChannelSubGroup.Rows.Count > 0))
                            {
                                DataRow[] drTGrpChRows = tabP25TChannelSubGroup.Select(string.Format("ChannelID='{0}'", channelID));
                                foreach (DataRow dr in drTGrpChRows)
                                {
                                    try
                                    {
                                        DataRow[] drOldGrpID = tabP25ChkGroup.Select(string.Format("GroupID='{0}'", dr["GroupID"].ToString()));
                                        string oldGID = dr["GroupID"].ToString();
                                        DataRow[] drOldSubGrpID = tabP25ChkGroup.Select(string.Format("GroupID='{0}'", dr["SubGroupID"].ToString()));
                                        string oldSubGID = dr["SubGroupID"].ToString();
                                        // The lookup key joins the old group and sub-group IDs
                                        // with an underscore. For example, group 12 and sub-group
                                        // 34 give "12_34".
                                        string chkOldSubGrpID = string.Format("{0}_{1}", oldGID, oldSubGID);

                                        string acatualSubGroupID = null;

                                        if (m_P25CGroupSubGroup_NewGroupID_MapTable.ContainsKey(chkOldSubGrpID))
                                        {
                                            acatualSubGroupID = m_P25CGroupSubGroup_NewGroupID_MapTable[chkOldSubGrpID];
                                        }

                                        // A key with no entry in either map adds nothing for that
                                        // sub-group row.
                                        if (m_groupMap.ContainsKey(acatualSubGroupID))
                                        {
                                            string strAddContactSql = string.Format(@"INSERT INTO tabContactOfChan(ChannelID,ContactID,SignalingType)VALUES({0},{1},{2});", _channelID, m_groupMap[acatualSubGroupID], 8);

                                            // The contact insert is skipped when the exact same
                                            // statement text is already in u4Sql, so two sub-group
                                            // rows that resolve to the same contact produce one
                                            // row. The receive-group insert below has no such
                                            // check.
                                            if (!u4Sql.Contains(strAddContactSql))
                                            {
                                                u4Sql += Environment.NewLine + strAddContactSql;
                                            }

                                            string strAddRecvGroupListSql = string.Format(@"INSERT INTO tabRecvGroupList(ZoneKnobID,SigType,SigID,GroupAddr,GroupId,SeqNo)VALUES('{0}','{1}','{2}','{3}','{4}','{5}');",
                                                _channelID, 8, _channelID, "", m_groupMap[acatualSubGroupID], 0);
                                            u4Sql += Environment.NewLine + strAddRecvGroupListSql;
                                        }                                       
                                    }
                                    catch (Exception) { }
                                }
                            }
                        }

                        // Reaching this point means all the channel rows were appended; a
                        // sub-group row that was skipped does not make the result false.
                        return true;
                    }
                }
            }
        }
    }
}
