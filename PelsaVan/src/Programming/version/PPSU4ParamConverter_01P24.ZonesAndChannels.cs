/*
 * Reads zone, receiving-mode and channel settings from a source SQLite database and turns them
 * into SQL text for the target tables. Nothing is executed here: each method appends statements,
 * one per line, to the ref string u4sql, and the caller decides what to do with the result.
 * convertZoneAndReceivingMode covers zones and their knob modes. convertSingleCH loads every
 * lookup table once, then runs a fixed sequence of converters for each knob row, with
 * convertChannel among them. convertChannel turns source IDs into target IDs through m_channelMap,
 * m_ZoneMap, m_groupMap and m_P25CGroupSubGroup_NewGroupID_MapTable, which it reads but never
 * fills, so those maps must be filled before this code runs.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PelsaVan.Business;
using PelsaVan.Config;
using PelsaVan.General;
using PelsaVan.ZoneData;
using ValnoLia.U3.SQLite;

namespace PelsaVan.Programming.version
{
    public partial class PPSU4ParamConverter_01P24 : PPSU4ParamConverterBase
    {
        /// <summary>
        /// 转换Zone和ReceivingMode的数据
        /// </summary>
        /// <param name="ppsDB">PPS数据库路径</param>
        /// <param name="u4sql">执行命令集合</param>
        /// <param name="errorMsg">错误信息</param>
        /// <returns>执行结果</returns>
        private bool convertZoneAndReceivingMode(string ppsDB, ref string u4sql, ref string errorMsg)
        {
            // Declared outside the try so the finally block can reach them; that block only sets
            // these locals to null.
            U4PPSDataRepository repository = null;
            SQLiteDataBase m_ppsDBread = null;
            // The initial value is never emitted, because it is replaced before each insert that
            // uses it.
            string announcement = "Test";
            try
            {
                repository = new U4PPSDataRepository(ppsDB);
                m_ppsDBread = new SQLiteDataBase(ppsDB);
                // Every zone row is read, but only ZoneNo and Name are used below.
                string sql = string.Format("select ID,ZoneNo,Name,Note from tabZone_New;");
                DataTable tabZone = m_ppsDBread.ExcDataTable(sql, "");
                // The list is loaded once and not narrowed per zone, so each pass of the zone loop
                // below works on the same entries and emits the same flag and the same
                // receiving-mode rows for every zone.
                List<ReceivingMode> lst = repository.GetAllZoneRecevingModeLst();
                // A null or empty zone table appends nothing, and the method still returns true.
                if (tabZone != null && tabZone.Rows.Count > 0)
                {                    
                    // The lowest zone number becomes the current zone; with zones 3, 5 and 9 the
                    // update sets CurrentZoneID to '3'. The aggregate query returns one row, so
                    // Rows[0] is present whenever the table read succeeds.
                    sql = string.Format("select Min(ZoneNo) as minZoneNo from tabZone_New;");
                    DataTable dtMin = m_ppsDBread.ExcDataTable(sql, "");
                    // This update comes before all zone inserts in the generated text.
                    u4sql += string.Format("update tabCurrentZone set CurrentZoneID ='{0}' ;", dtMin.Rows[0]["minZoneNo"]) + Environment.NewLine;

                    // Keeps every receiving mode whose CurrentMode is not the RX-only gate mode.
                    Predicate<ReceivingMode> converter = delegate(ReceivingMode r) { return r.CurrentMode != GBSSConst.CONST_UC_RCVD_GATE_MODE_RXONLY; };
                    for (int i = 0; i < tabZone.Rows.Count; i++)
                    {
                        // List.FindAll returns an empty list, not null, when nothing matches.
                        List<ReceivingMode> subLst = lst.FindAll(converter);
                        // The flag is 0 when any kept entry has a non-zero CurrentMode, otherwise
                        // 1. It is written to the ModifyByDevice column. If every kept mode is 0,
                        // or the list is empty, the flag is 1.
                        int isOpenMuteFFMute = 1;
                        if ((subLst != null) && subLst.Exists(r => r.CurrentMode != 0))
                        {
                            isOpenMuteFFMute = 0;
                        }
                        else
                        {
                            isOpenMuteFFMute = 1;
                        }
                        // Single quotes are doubled so the name fits inside a quoted SQL literal;
                        // Bob's becomes Bob''s.
                        string zoneName = string.IsNullOrEmpty(tabZone.Rows[i]["Name"].ToString()) ? "" : tabZone.Rows[i]["Name"].ToString().Replace("'", "''");

                        // priorityToneID is always written as 0.
                        u4sql += string.Format("insert into tabZone(ID, Name, ModifyByDevice, priorityToneID) values('{0}','{1}','{2}','{3}');",
                           tabZone.Rows[i]["ZoneNo"], zoneName, isOpenMuteFFMute,0) + Environment.NewLine;

                        // Receiving-mode rows are emitted only when exactly 16 entries survive the
                        // RX-only filter; with any other count the zone row is written alone.
                        if ((subLst != null) &&(subLst.Count == 16))
                        {
                            foreach (ReceivingMode rm in subLst)
                            {
                                // Entries whose CurrentMode is 0 are skipped and get no rows.
                                if (rm.CurrentMode > 0)
                                {
                                    // Derived ID: ZoneNo * 100 + KnobIndex, so zone 3, knob 7
                                    // gives 307. It fills both the MultiCH and Free scan setting
                                    // columns below.
                                    int channelID = Convert.ToInt32(tabZone.Rows[i]["ZoneNo"]) * 100 + rm.KnobIndex;
                                    string rsName = string.IsNullOrEmpty(rm.ChannelName) ? "" : rm.ChannelName.Replace("'", "''");
                                    // Starts as the raw mode. The switch replaces known gate
                                    // constants with 1, 32, 4 or 64, and any other mode goes
                                    // through unchanged.
                                    byte supportedMode = rm.CurrentMode;
                                    switch (rm.CurrentMode)
                                    {
                                        case GBSSConst.CONST_UC_RCVD_GATE_MODE_TX:
                                                supportedMode = 1;
                                            break;
                                        case GBSSConst.CONST_UC_RCVD_GATE_MODE_MUTE:
                                            supportedMode = 32;
                                            break;
                                        // VOL and VOLTX both map to 4.
                                        case GBSSConst.CONST_UC_RCVD_GATE_MODE_VOL:
                                        case GBSSConst.CONST_UC_RCVD_GATE_MODE_VOLTX:
                                            supportedMode = 4;
                                            break;
                                        case GBSSConst.CONST_UC_RCVD_GATE_MODE_BOTH:
                                            supportedMode = 64;
                                            break;
                                        default:
                                            break;
                                    }


                                    // SupportedMode and CurrentMode both get the mapped value.
                                    // DualCHScanSettingID is fixed at 0, and CreateFlag and the
                                    // three Request columns at 1.
                                    u4sql += string.Format("insert into tabReceivingMode(ZoneID,knobID,SupportedMode,CurrentMode,DualCHScanSettingID,MultiCHScanSettingID,FreeScanSettingID,CreateFlag,Name,CtCdRequest,ColorCodeRequest,NACRequest) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}');",
                                        tabZone.Rows[i]["ZoneNo"], rm.KnobIndex, supportedMode, supportedMode, 0, channelID, channelID, 1, rsName, 1, 1, 1) + Environment.NewLine;
                                    // Channel announcement rows are produced only for G4 radios.
                                    if (InitSet.Instance.CurrentRadioType == RadioType.G4)
                                    {                                        
                                        // AlertToneID is left-padded with zeros to three digits,
                                        // so 7 becomes G4-ChVoice-007.dat; longer numbers stay
                                        // unpadded. The ChannelID column below gets KnobIndex, not
                                        // the derived channelID.
                                        announcement = string.Format("G4-ChVoice-{0}.dat", rm.AlertToneID.ToString().PadLeft(3, '0'));
                                        u4sql += string.Format("insert into tabChannelAnnouncement(ZoneID, ChannelID, FileName) values('{0}','{1}','{2}');", tabZone.Rows[i]["ZoneNo"], rm.KnobIndex, announcement) + Environment.NewLine;
                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception em)
            {
                // Any exception, such as a missing column or a failed conversion, ends the method
                // with false. Statements appended to u4sql before the failure stay in it.
                errorMsg = "convertZoneAndReceivingMode Error:" + em.Message;
                return false;
            }
            finally
            {
                // Clears the local references only; nothing else is released here.
                if (repository != null)
                {
                    repository = null;
                }
                if (m_ppsDBread != null)
                {
                    m_ppsDBread = null;
                }
            }
            // Also reached when the zone table was empty.
            return true;
        }

        /// <summary>
        /// 转换SingleCH的数据信息
        /// </summary>
        /// <param name="ppsDB">PPS数据库路径</param>
        /// <param name="u4sql">执行命令集合</param>
        /// <param name="errorMsg">错误信息</param>
        /// <returns>转换结果</returns>
        private bool convertSingleCH(string ppsDB, ref string u4sql, ref string errorMsg)
        {
            try
            {
                // All source tables are read up front through this reader and then shared by every
                // knob row in the loop.
                SQLiteDataBase m_ppsDBread = new SQLiteDataBase(ppsDB);
                string sql = string.Format("select * from tabSingleConvCHKnob;");
                DataTable tabSingleConvCHKnob = m_ppsDBread.ExcDataTable(sql, "");

                sql = string.Format("select * from tabConvFreqList;");
                DataTable tabConvFreqList = m_ppsDBread.ExcDataTable(sql, "");

                string receivingModeTableName = "";
                // G4 radios take receiving modes from a separate source table. The variable holds
                // the whole query text, not a table name.
                if (InitSet.Instance.CurrentRadioType == RadioType.G4)
                {
                    receivingModeTableName = string.Format("select * from tabReceivingMode_NewG4;");
                }
                else
                {
                    receivingModeTableName = string.Format("select * from tabReceivingMode_New;");
                }
                DataTable tabReceivingMode = m_ppsDBread.ExcDataTable(receivingModeTableName, "");

                sql = string.Format("select * from tabProtocolSetting;");
                DataTable tabProtocolSetting = m_ppsDBread.ExcDataTable(sql, "");

                sql = string.Format("select * from tabChannelGroup;");
                DataTable tabChannelGroup = m_ppsDBread.ExcDataTable(sql, "");

                sql = string.Format("select * from tabGroupMembers_New;");
                DataTable tabGroupMembers = m_ppsDBread.ExcDataTable(sql, "");

                sql = string.Format("select * from tabGroupAddress");
                DataTable tabGroupAddress = m_ppsDBread.ExcDataTable(sql, "");

                sql = string.Format("select * from tabMemberAddress");
                DataTable tabMemberAddress = m_ppsDBread.ExcDataTable(sql, "");

                sql = string.Format("select * from tabTwoToneSignaling;");
                DataTable tabTwoToneSignaling = m_ppsDBread.ExcDataTable(sql, "");

                sql = string.Format("select * from tabFiveToneSignaling;");
                DataTable tabFiveToneSignaling = m_ppsDBread.ExcDataTable(sql, "");

                sql = string.Format("select * from tabFiveToneFreqSets;");
                DataTable tabFiveToneFreqSets = m_ppsDBread.ExcDataTable(sql, "");

                sql = string.Format("select * from tabFiveToneRepeaterSetting;");
                DataTable tabFiveToneRepeaterSetting = m_ppsDBread.ExcDataTable(sql, "");

                sql = string.Format("select * from tabMDCUDCSignaling;");
                DataTable tabMDCUDCSignaling = m_ppsDBread.ExcDataTable(sql, "");

                sql = string.Format("select * from tabMDCRepeaterSetting;");
                DataTable tabMDCRepeaterSetting = m_ppsDBread.ExcDataTable(sql, "");

                sql = string.Format("select * from tabDMRSignaling;");
                DataTable tabDMRSignaling = m_ppsDBread.ExcDataTable(sql, "");

                sql = string.Format("select * from tabDMRRepeaterSetting;");
                DataTable tabDMRRepeaterSetting = m_ppsDBread.ExcDataTable(sql, "");

                sql = string.Format("select * from tabP25Signaling;");
                DataTable tabP25Signaling = m_ppsDBread.ExcDataTable(sql, "");

                sql = string.Format("select * from tabGroup_New;");
                DataTable tabGroup_New = m_ppsDBread.ExcDataTable(sql, "");

                // These two P25 subgroup tables are only passed on to convertChannel.
                string strsql = "SELECT ChannelID,GroupID,Enable2TSubGroup FROM tabP25TSubGroupEnable";
                DataTable tabP25TSubGroupEnable = m_ppsDBread.ExcDataTable(strsql, "");

                strsql = "SELECT ChannelID,GroupID,SubGroupID,SeqNo FROM tabP25TChannelSubGroup";
                DataTable tabP25TChannelSubGroup = m_ppsDBread.ExcDataTable(strsql, "");

                // With no knob rows nothing is appended, and the method returns true.
                if (tabSingleConvCHKnob != null && tabSingleConvCHKnob.Rows.Count > 0)
                {
                    for (int m = 0; m < tabSingleConvCHKnob.Rows.Count; m++)
                    {
                        // Each converter writes into its own fresh string, which joins u4sql only
                        // when that converter succeeds. A failing converter's partial output is
                        // dropped, but output from earlier converters and earlier knob rows stays
                        // in u4sql.
                        string zoneChannelListsql = "";
                        // On failure the callee's errorMsg is passed on unchanged, and no later
                        // knob rows are processed.
                        if (!convertZoneChannelList(tabSingleConvCHKnob.Rows[m], ref zoneChannelListsql, ref errorMsg))
                        {
                            return false;
                        }
                        else
                        {
                            u4sql += zoneChannelListsql;
                        }

                        string channelsql = "";
                        // The channel rows for this knob come right after its zone channel list in
                        // the output.
                        if (!convertChannel(tabConvFreqList, tabProtocolSetting, tabReceivingMode, tabSingleConvCHKnob.Rows[m], tabP25TSubGroupEnable, tabP25TChannelSubGroup, ref channelsql, ref errorMsg))
                        {
                            return false;
                        }
                        else
                        {
                            u4sql += channelsql;
                        }

                        string recvsql = "";
                        // Receive group, signaling, contact and receive-behavior sections follow
                        // in this fixed order for each knob row.
                        if (!convertRecvGroupAndRecvSaList(tabChannelGroup, tabProtocolSetting, tabSingleConvCHKnob.Rows[m], ref recvsql, ref errorMsg))
                        {
                            return false;
                        }
                        else
                        {
                            u4sql += recvsql;
                        }

                        string signalingsql = "";
                        if (!convertSignaling(tabProtocolSetting, tabTwoToneSignaling, tabFiveToneSignaling, tabFiveToneFreqSets, tabFiveToneRepeaterSetting, tabMDCUDCSignaling, tabMDCRepeaterSetting, tabDMRSignaling, tabDMRRepeaterSetting, tabP25Signaling, tabSingleConvCHKnob.Rows[m], ref signalingsql, ref errorMsg))
                        {
                            return false;
                        }
                        else
                        {
                            u4sql += signalingsql;
                        }

                        string contactsql = "";
                        if (!convertContactOfChan(tabChannelGroup, tabGroupMembers, tabGroupAddress, tabMemberAddress, tabProtocolSetting, tabSingleConvCHKnob.Rows[m], ref contactsql, ref errorMsg))
                        {
                            return false;
                        }
                        else
                        {
                            u4sql += contactsql;
                        }

                        string recvBehaviorsql = "";
                        if (!convertRecvBehaviorByContactID(tabChannelGroup, tabSingleConvCHKnob.Rows[m], tabGroup_New, tabProtocolSetting, ref recvBehaviorsql, ref errorMsg))
                        {
                            return false;
                        }
                        else
                        {
                            u4sql += recvBehaviorsql;
                        }
                    }
                }
            }
            catch (Exception e)
            {
                // Catches exceptions from the reads and from any converter that lets one escape,
                // including convertChannel's Convert calls.
                errorMsg = "convertSingleCH Error:" + e.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 转换Channel相关的数据
        /// </summary>
        protected virtual bool convertChannel(DataTable tabConvFreqList, DataTable tabProtocolSetting, DataTable tabReceivingMode,
            DataRow singleConvCHKnob, DataTable tabP25TSubGroupEnable, DataTable tabP25TChannelSubGroup, ref string u4Sql, ref string errorMsg)
        {
            // Both objects are filled from the knob row, its frequency row and its receiving-mode
            // rows, then written as tabChannel and tabChannelAdvInfo inserts.
            SChannel channel = new SChannel();
            SChannelAdvInfo channelAdvInfo = new SChannelAdvInfo();
            string channelId = singleConvCHKnob["ChannelID"].ToString();
            int CH_ID = 0;
            // The target channel ID comes only from m_channelMap, keyed by the source ChannelID
            // text. An unknown ID stops the conversion.
            if (m_channelMap.ContainsKey(channelId))
            {
                CH_ID = m_channelMap[channelId];
            }
            else
            {
                errorMsg = "Can not find ChannelID in ChannelMap";
                return false;
            }

            //FreqID
            string convFreqId = singleConvCHKnob["ConvFreqID"].ToString();
            // The FreqID is embedded in a DataTable filter expression. Only the first matching row
            // is used.
            DataRow[] drTabConvFreqList = tabConvFreqList.Select(string.Format("FreqID='{0}'", convFreqId));
            if (drTabConvFreqList == null || drTabConvFreqList.Length <= 0)
            {
                errorMsg = "Can not find FreqID in tabConvFreqList";
                return false;
            }
            string zoneId = singleConvCHKnob["ZoneID"].ToString();
            string knobIndx = singleConvCHKnob["KnobIndex"].ToString();
            // All rows for this zone and knob are used in the squelch-logic loop below. The first
            // one supplies the channel name.
            DataRow[] drReceivingMode = tabReceivingMode.Select(string.Format("ZoneID='{0}' and KnobIndex='{1}'", zoneId, knobIndx));
            if (drReceivingMode == null || drReceivingMode.Length <= 0)
            {
                errorMsg = "Can not find ChannelName in tabReceivingMode";
                return false;
            }
            // A zone missing from m_ZoneMap also ends with false. The mapped ZoneId is used later
            // for the record-flag insert.
            if (!m_ZoneMap.ContainsKey(zoneId))
            {
                return false;
            }
            int ZoneId = m_ZoneMap[zoneId];
            int protocolType = -1;
            string protocolSettingId = singleConvCHKnob["ProtocolSettingID"].ToString();
            // This exact ID text selects protocolType 0 without a lookup. Any other ID must match
            // a row in tabProtocolSetting.
            if (protocolSettingId == "0000000000000000")
            {
                protocolType = 0;
            }
            else
            {
                // An empty protocol table yields null here and is reported as a missing ID.
                DataRow[] drTabProtocolSetting = tabProtocolSetting.Rows.Count > 0 ? tabProtocolSetting.Select(string.Format("ID='{0}'", protocolSettingId)) : null;
                if (drTabProtocolSetting == null || drTabProtocolSetting.Length <= 0)
                {
                    errorMsg = "Can not find ProtocolID in tabProtocolSetting";
                    return false;
                }
                protocolType = Convert.ToInt32(drTabProtocolSetting[0]["ProtocolType"]);
            }
            channel.ID = CH_ID;
            channel.Name = string.IsNullOrEmpty(drReceivingMode[0]["ChannelName"].ToString()) ? "" : drReceivingMode[0]["ChannelName"].ToString().Replace("'", "''");
           // G4 always writes 0. Other radios write 0 when TransmitMode is non-zero and 1 when it
           // is 0; for example, TransmitMode 2 gives 0.
           if (InitSet.Instance.CurrentRadioType == RadioType.G4)
            {
                channel.IsSupportRepeater = 0;
            }
            else
            {
                channel.IsSupportRepeater = Convert.ToInt32(drTabConvFreqList[0]["TransmitMode"]) != 0 ? 0 : 1;
            }
            // Convert.ToInt32 throws on DBNull or non-numeric text. There is no catch in this
            // method, so the exception reaches convertSingleCH.
            channel.RxFrequency = Convert.ToInt32(drTabConvFreqList[0]["RxFreq"]);
            channel.TxFrequency = Convert.ToInt32(drTabConvFreqList[0]["TxFreq"]);
            channel.RxChanBandWidth = Convert.ToInt32(drTabConvFreqList[0]["RxBandWidth"]);
            channel.TxChanBandWidth = Convert.ToInt32(drTabConvFreqList[0]["TxBandWidth"]);

            channelAdvInfo.ID = CH_ID;
            channelAdvInfo.ChannelType = 0;
            channelAdvInfo.AutoMute = 1;
            channelAdvInfo.SideTone = 0;
            channelAdvInfo.AudioSquelchType = 1;
            // One source AudioSquelch value fills both the carrier and the SINAD squelch settings
            // through out parameters.
            GetSquelchValue(Convert.ToInt32(singleConvCHKnob["AudioSquelch"]), out channelAdvInfo.CarrierSquelchSetting, out channelAdvInfo.SINADSquelchSetting);
            channelAdvInfo.Emphasis = Convert.ToInt32(singleConvCHKnob["Emphasis"]);
            channelAdvInfo.Compander = Convert.ToInt32(singleConvCHKnob["Compander"]);
            channelAdvInfo.MsgRetries = 2;
            channelAdvInfo.RFActivityTimeout = 500;
            channelAdvInfo.UniLongDataEnable = 0;
            // Only the last deciding row counts: mode 1 sets 0 and MUTE sets 1, while other modes
            // keep the earlier value. Rows with modes 1 then MUTE give 1; MUTE then 1 gives 0.
            int signallingSquelchLogic = 0;
            int vspare2 = 0;
            //获取静噪逻辑
            foreach (DataRow dr in drReceivingMode)
            {
                vspare2 = Convert.ToInt32(dr["CurrentMode"].ToString());
                if (vspare2 == 1)
                {
                    signallingSquelchLogic = 0;
                }
                else if (vspare2 == GBSSConst.CONST_UC_RCVD_GATE_MODE_MUTE)
                {
                    signallingSquelchLogic = 1;
                }
            }
            // Types 0, two-tone, 2, 5 and 7 take the computed logic, and P25 CAI and type 4 force
            // 0. Other types leave SignallingSquelchLogic unassigned here.
            if (protocolType == 0 || protocolType == PROTOCOL_TYPE_TWOTONE || protocolType == 2 ||
                protocolType == 5 || protocolType == 7)
            {
                channelAdvInfo.SignallingSquelchLogic = signallingSquelchLogic;
            }
            else if (protocolType == PROTOCOL_TYPE_P25CAI || protocolType == 4)
            {
                channelAdvInfo.SignallingSquelchLogic = 0;
            }

            // SquelchOption is read only for P25 CAI and limited to 0 or 1; a stored 3 becomes 0.
            // All other protocols write 0.
            if (protocolType == PROTOCOL_TYPE_P25CAI)
            {
                channelAdvInfo.SquelchOption = Convert.ToInt32(singleConvCHKnob["SquelchOption"]);
                if (channelAdvInfo.SquelchOption != 0 && channelAdvInfo.SquelchOption != 1)
                {
                    channelAdvInfo.SquelchOption = 0;
                }
            }
            else
            {
                channelAdvInfo.SquelchOption = 0;
            }
            channelAdvInfo.ColorCode = Convert.ToInt32(singleConvCHKnob["RxColorCode"]);
            channelAdvInfo.NAC = Convert.ToInt32(singleConvCHKnob["RxNAC"]);
            // A default group missing from m_groupMap gives DefaultCallID 0.
            string defaultGroupID = singleConvCHKnob["DefaultGroupID"].ToString();
            if (!m_groupMap.ContainsKey(defaultGroupID))
            {
                channelAdvInfo.DefaultCallID = 0;
            }
            else
            {
                channelAdvInfo.DefaultCallID = m_groupMap[defaultGroupID];
            }
            channelAdvInfo.ATGID = 0;
            // The receive-side tone settings are copied into the TaTx fields, and both Ste flags
            // are fixed at 1.
            channelAdvInfo.TaTxSaType = Convert.ToInt32(singleConvCHKnob["RxSaType"]);
            channelAdvInfo.TaTxCtFreq = Convert.ToInt32(singleConvCHKnob["RxCTFreq"]);
            channelAdvInfo.TaTxCtSte = 1;
            channelAdvInfo.TaTxCdCodeWord = Convert.ToInt32(singleConvCHKnob["RxCDCodeWord"]);
            channelAdvInfo.TaTxCdSte = 1;
            channelAdvInfo.TaTxCdModSense = Convert.ToInt32(singleConvCHKnob["RxCDModSense"]);
            // PowerSavingRxOffDur depends on the protocol type, and for two-tone also on its
            // frequency set. Unknown types get the default.
            switch (protocolType)
            {
                case 0:
                    channelAdvInfo.PowerSavingRxOffDur = GBSSConst.CONST_SETTING_POWER_SAVING_RX_OFF_DUR_DEFAULT;
                    break;

                // Two-tone reads tabTwoToneSignaling again through m_ppsDb, not the per-call
                // reader, and filters by the same ID. When no row matches, or the FreqSetID has no
                // case, the field stays unassigned.
                case PROTOCOL_TYPE_TWOTONE://2Tone
                    string sql2Tone = string.Format("select * from tabTwoToneSignaling where ID='{0}';", protocolSettingId);
                    DataTable twotone = m_ppsDb.ExcDataTable(sql2Tone, "");
                    if (twotone != null)
                    {
                        DataRow[] drTwotone = twotone.Select(string.Format("ID='{0}'", protocolSettingId));
                        if (drTwotone != null && drTwotone.Length > 0)
                        {
                            int FreqSetID = Convert.ToInt32(drTwotone[0]["FreqSetID"]);
                            switch (FreqSetID)
                            {
                                case GBSSConst.CONST_3T_CCIR_SIGLING:
                                    channelAdvInfo.PowerSavingRxOffDur = GBSSConst.CONST_SETTING_POWER_SAVING_RX_OFF_DUR_CONFIG_3;
                                    break;
                                case GBSSConst.CONST_3T_POS_SIGLING:
                                    channelAdvInfo.PowerSavingRxOffDur = GBSSConst.CONST_SETTING_POWER_SAVING_RX_OFF_DUR_CONFIG_3;
                                    break;
                                case GBSSConst.CONST_3T_EEA_SIGLING:
                                    channelAdvInfo.PowerSavingRxOffDur = GBSSConst.CONST_SETTING_POWER_SAVING_RX_OFF_DUR_CONFIG_4;
                                    break;
                                case GBSSConst.CONST_3T_ZVEl_SIGLING:
                                    channelAdvInfo.PowerSavingRxOffDur = GBSSConst.CONST_SETTING_POWER_SAVING_RX_OFF_DUR_CONFIG_2;
                                    break;
                                case GBSSConst.CONST_3T_CCIR1_SIGLING:
                                    channelAdvInfo.PowerSavingRxOffDur = GBSSConst.CONST_SETTING_POWER_SAVING_RX_OFF_DUR_CONFIG_4;
                                    break;
                                case GBSSConst.CONST_U4_SIGNALING:
                                    channelAdvInfo.PowerSavingRxOffDur = GBSSConst.CONST_SETTING_POWER_SAVING_RX_OFF_DUR_CONFIG_1;
                                    break;
                            }
                        }
                    }
                    break;

                case 2:
                    channelAdvInfo.PowerSavingRxOffDur = GBSSConst.CONST_SETTING_POWER_SAVING_RX_OFF_DUR_CONFIG_0;
                    break;

                case 5:
                    channelAdvInfo.PowerSavingRxOffDur = GBSSConst.CONST_SETTING_POWER_SAVING_RX_OFF_DUR_DEFAULT;
                    break;

                case 7:
                    channelAdvInfo.PowerSavingRxOffDur = GBSSConst.CONST_SETTING_POWER_SAVING_RX_OFF_DUR_DEFAULT;
                    break;

                case 4:
                    channelAdvInfo.PowerSavingRxOffDur = GBSSConst.CONST_SETTING_POWER_SAVING_RX_OFF_DUR_CONFIG_0;
                    break;

                case PROTOCOL_TYPE_P25CAI://P25
                    channelAdvInfo.PowerSavingRxOffDur = GBSSConst.CONST_SETTING_POWER_SAVING_RX_OFF_DUR_CONFIG_0;
                    break;
                case 9:
                    channelAdvInfo.PowerSavingRxOffDur = GBSSConst.CONST_SETTING_POWER_SAVING_RX_OFF_DUR_CONFIG_0;
                    break;
                default:
                    channelAdvInfo.PowerSavingRxOffDur = GBSSConst.CONST_SETTING_POWER_SAVING_RX_OFF_DUR_DEFAULT;
                    break;
            }

            // Name was already quote-escaped when it was read.
            u4Sql += string.Format("insert into tabChannel(ID,Name,isSupportRepeater,RXFrequency,TXFrequency,RxChanBandWidth,TxChanBandWidth) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');",
                channel.ID, channel.Name, channel.IsSupportRepeater, channel.RxFrequency,
                channel.TxFrequency, channel.RxChanBandWidth, channel.TxChanBandWidth) + Environment.NewLine;

            // The 25 placeholders match the 25 values in order. The embedded line break and spaces
            // fall inside the column list, where SQL treats them as whitespace.
            u4Sql += string.Format("insert into tabChannelAdvInfo(ID,ChannelType,SignallingSquechLogic,AutoMute,SideTone,AudioSquelchType,CarrierSquelchSetting,SINADSquelchSetting,Emphasis,Compander,MsgRetries,RFActivityTimeout,UniLongDataEnable,ColorCode,NAC,DefaultCallID,ATGID,TaTxSaType,\r\n" +
                                   "                                   TaTxCtFreq,TaTxCtSte,TaTxCdCodeWord,TaTxCdSte,TaTxCdModSense,SquelchOption,PowerSavingRxOffDur) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}','{13}','{14}','{15}','{16}','{17}','{18}','{19}','{20}','{21}','{22}','{23}','{24}');",
                                    channelAdvInfo.ID, channelAdvInfo.ChannelType, channelAdvInfo.SignallingSquelchLogic, channelAdvInfo.AutoMute, channelAdvInfo.SideTone,
                                    channelAdvInfo.AudioSquelchType, channelAdvInfo.CarrierSquelchSetting,
                                    channelAdvInfo.SINADSquelchSetting, channelAdvInfo.Emphasis,
                                    channelAdvInfo.Compander, channelAdvInfo.MsgRetries, channelAdvInfo.RFActivityTimeout, channelAdvInfo.UniLongDataEnable,
                                    channelAdvInfo.ColorCode, channelAdvInfo.NAC, channelAdvInfo.DefaultCallID, channelAdvInfo.ATGID,
                                    channelAdvInfo.TaTxSaType, channelAdvInfo.TaTxCtFreq, channelAdvInfo.TaTxCtSte, channelAdvInfo.TaTxCdCodeWord, channelAdvInfo.TaTxCdSte, channelAdvInfo.TaTxCdModSense,
                                    channelAdvInfo.SquelchOption, channelAdvInfo.PowerSavingRxOffDur) + Environment.NewLine;

            // This insert has no column list, so its 13 values depend on the target table's column
            // order. On G4, a positive PushToListen forces voice buffering to 0, and the last
            // column carries the computed squelch logic.
            if (InitSet.Instance.CurrentRadioType == RadioType.G4)
            {
                int rnrVoicing = Convert.ToInt32(singleConvCHKnob["PushToListen"].ToString());
                int voiceBuffer = rnrVoicing > 0 ? 0 : Convert.ToInt32(singleConvCHKnob["VoiceBuffering"].ToString());
                u4Sql += string.Format("insert into tabFunctionOnOffOfChan values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}');",
                CH_ID, 0, 0, 0, 0, 0, 0, singleConvCHKnob["TransmitMode"], singleConvCHKnob["Privacy"], rnrVoicing, 0, voiceBuffer, signallingSquelchLogic) + Environment.NewLine;
            }
            else
            {
                // On other radios, Encryption and PushToListen come from the knob row, and
                // TransmitMode comes from the frequency row, not the knob.
                u4Sql += string.Format("insert into tabFunctionOnOffOfChan values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}', '{12}');",
                CH_ID, 0, 0, 0, singleConvCHKnob["Encryption"], 0, 0, drTabConvFreqList[0]["TransmitMode"], singleConvCHKnob["Privacy"], singleConvCHKnob["PushToListen"], 0, 0,0) + Environment.NewLine;
            }

            // CH_ID is reused as the key for the voice-call, rAndR and reset-mode settings, so the
            // inserts below must use the same ID for those rows.
            int txPowerValueId = GetTxPowerSettingID(Convert.ToInt32(singleConvCHKnob["TxPowerLevel"]));
            u4Sql += string.Format("insert into tabFunctionParamOfChan(ChannelID,VoiceCallSetID,TxPowerSettingID,rAndRSetID,RFPreformanceId,ResetModeSetID) values('{0}','{1}','{2}','{3}','{4}','{5}');",
                CH_ID, CH_ID, txPowerValueId, CH_ID, 1, CH_ID) + Environment.NewLine;

            //翻译类为不支持报静噪添加一张表这里的hangTime记录为0，为支持添加一张tabVoiceCallSettings ，hangTimeout记录表里的数据，
            if (InitSet.Instance.CurrentRadioType == RadioType.G4)
            {
                // On G4, both branches write a zero hang timeout.
                if (protocolType == PROTOCOL_TYPE_TWOTONE || protocolType == 2 || protocolType == 5)
                {
                    u4Sql += string.Format("insert into tabVoiceCallSettings(ID,DefaultCallID,HangTimeout,PenaltyTime) values('{0}','{1}','{2}','{3}');",
                   CH_ID, 0, 0x00, 0) + Environment.NewLine;
                }
                else
                {
                    u4Sql += string.Format("insert into tabVoiceCallSettings(ID,DefaultCallID,HangTimeout,PenaltyTime) values('{0}','{1}','{2}','{3}');",
                    CH_ID, 0, 0, 0) + Environment.NewLine;
                }

            }
            else if (InitSet.Instance.CurrentRadioType == RadioType.U4)
            {
                u4Sql += string.Format("insert into tabVoiceCallSettings(ID,DefaultCallID,HangTimeout,PenaltyTime) values('{0}','{1}','{2}','{3}');",
                CH_ID, 0, singleConvCHKnob["HangTime"], 0) + Environment.NewLine;
            }
            //R2R表里的数据变为0
            u4Sql += string.Format("insert into tabResetModeSetting(ID,ResetModeClass,DelayNTime,EnableCarrierOffTime,CarrierOffDelayTime,EnableTgidStayTime,TgidStayTime) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');",
               CH_ID, singleConvCHKnob["ResetMode"], singleConvCHKnob["DelayNTime"], singleConvCHKnob["EnableCarrierOffTime"], singleConvCHKnob["CarrierOffDelayTime"], 0, 30) + Environment.NewLine;
            u4Sql += string.Format("insert into tabR2RModeSetting(SettingID,Mode) values('{0}','{1}');", CH_ID, 0) + Environment.NewLine;

            // AlertMode is shifted down by one, so a stored 1 becomes mode 0.
            int alertModeValue = Convert.ToInt32(singleConvCHKnob["AlertMode"].ToString()) - 1;

            // No line break follows this insert or the next one, so the next statement starts on
            // the same line, still separated by its semicolon.
            u4Sql += string.Format("insert into tabAlertModeSetting(id,ch_id,isOn,mode,time,TwoToneAlertType,TwoToneAlertDuration,FiveToneMdcAlertDuration,DigitalAlertDuration,DependOn) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}');",
               CH_ID, CH_ID, 1, alertModeValue, 2, 0, 2000, 2000, 2000, 0);

            // Values above 1 are capped at 1; smaller values, including negative ones, pass
            // through unchanged.
            int recordValue = Convert.ToInt32(singleConvCHKnob["RecordFlag"].ToString());
            if (recordValue > 1)
                recordValue = 1;
            u4Sql += string.Format("insert into tabRecvVoiceCallRecordByChannel(ZoneID,KnobID,AllowRecord) values('{0}','{1}','{2}');", ZoneId, Convert.ToInt32(knobIndx), recordValue);

            // For P25 CAI channels, group and subgroup pairs become contact and receive-group rows
            // through the pair map.
            if (protocolType == PROTOCOL_TYPE_P25CAI)
            {
                string p25CG_sql = string.Format("select * from tabGroup_New;");
                // Reads tabGroup_New through m_ppsDb rather than using the tables passed in.
                DataTable tabP25_GourpNew = m_ppsDb.ExcDataTable(p25CG_sql, "");
                bool is2tSubGroupEnable = false;
                // Only Engineer logins can enable subgroups; for other users the flag stays false
                // and no subgroup rows are produced.
                if (InitSet.Instance.LoginUserType == UserType.Engineer)
                {
                    DataRow[] tabP25TSubGroupEnable_drarray = tabP25TSubGroupEnable != null && tabP25TSubGroupEnable.Rows.Count > 0 ? tabP25TSubGroupEnable.Select(string.Format("ChannelID='{0}'", channelId)) : null;
                    if (tabP25TSubGroupEnable_drarray != null && tabP25TSubGroupEnable_drarray.Count() > 0)
                    {
                        // The first matching ChannelID row decides the flag.
                        is2tSubGroupEnable = Convert.ToInt32(tabP25TSubGroupEnable_drarray[0]["Enable2TSubGroup"].ToString()) > 0;
                    }
                }
                if (is2tSubGroupEnable && tabP25TChannelSubGroup != null && tabP25TChannelSubGroup.Rows.Count > 0)
                {
                    DataRow[] tabP25TChannelSubGroup_drarray = tabP25TChannelSubGroup.Select(string.Format("ChannelID='{0}'", channelId));

                    foreach (DataRow groupSubGroupIDDr in tabP25TChannelSubGroup_drarray)
                    {
                        // Any exception while handling one pair is swallowed, and the loop moves
                        // on to the next pair.
                        try
                        {
                            DataRow[] groupdrarray = tabP25_GourpNew.Select(string.Format("GroupID='{0}'", groupSubGroupIDDr["GroupID"].ToString()));
                            string groupID = groupSubGroupIDDr["GroupID"].ToString();
                            DataRow[] subGroupdrarray = tabP25_GourpNew.Select(string.Format("GroupID='{0}'", groupSubGroupIDDr["SubGroupID"].ToString()));
                            string subGroupID = groupSubGroupIDDr["SubGroupID"].ToString();

                            // The pair key joins the two IDs with an underscore, so group 12 with
                            // subgroup 34 looks up 12_34. An unknown key leaves newGroupID null.
                            string mapKey = string.Format("{0}_{1}", groupID, subGroupID);
                            string newGroupID = null;

                            if (m_P25CGroupSubGroup_NewGroupID_MapTable.ContainsKey(mapKey))
                            {
                                newGroupID = m_P25CGroupSubGroup_NewGroupID_MapTable[mapKey];
                            }
                            if (m_groupMap.ContainsKey(newGroupID))
                            {
                                // Signaling type 8 is used for both inserts. The contact insert is
                                // skipped if identical text already appears anywhere in u4Sql, but
                                // the group-list insert is always appended.
                                string sqlContact = string.Format("INSERT INTO tabContactOfChan(ChannelID,ContactID,SignalingType)VALUES({0},{1},{2});",
                                                 CH_ID, m_groupMap[newGroupID], 8);

                                if (!u4Sql.Contains(sqlContact))
                                {
                                    u4Sql += Environment.NewLine + sqlContact;
                                }

                                string sqlGrp = string.Format("INSERT INTO tabRecvGroupList(ZoneKnobID,SigType,SigID,GroupAddr,GroupId,SeqNo)VALUES('{0}','{1}','{2}','{3}','{4}','{5}');",
                                CH_ID, 8, CH_ID, "", m_groupMap[newGroupID], 0);
                                u4Sql += Environment.NewLine + sqlGrp;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            // Reached even when no subgroup rows were produced.
            return true;
        }
    }
}
