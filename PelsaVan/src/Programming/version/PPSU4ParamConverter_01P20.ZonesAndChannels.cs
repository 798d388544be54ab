/*
 * Turns zone, receiving-mode and single conventional channel data read from a source SQLite
 * database into a script of SQL statements, appended to a caller's ref string, for the U4
 * configuration database. convertZoneAndReceivingMode writes the current zone, one tabZone row per
 * zone, and receiving-mode rows for zones that hold a full set of knobs. convertSingleCH loads
 * every lookup table once, then for each knob row runs a fixed chain of converters; each converter
 * builds into a scratch string that is appended only when it succeeds, and the first failure stops
 * the run with false and a message. convertChannel depends on m_channelMap, m_ZoneMap, m_groupMap,
 * m_P25CGroupSubGroup_NewGroupID_MapTable and m_ppsDb being filled before it runs. The current
 * radio type from InitSet.Instance picks between G4 and other branches throughout.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ValnoLia.U3.SQLite;
using PelsaVan.Business;
using PelsaVan.ZoneData;
using PelsaVan.Contacts;
using PelsaVan.Config;

namespace PelsaVan.Programming.version
{
    public partial class PPSU4ParamConverter_01P20 : PPSU4ParamConverterBase
    {
        /// <summary>
        /// Keys have the form "{oldGroupID}_{oldSubGroupID}" and values are group IDs that are then
        /// looked up in m_groupMap; convertChannel reads this table only for P25C channels with an
        /// enabled sub-group, so it must be filled before that point.
        /// </summary>
        protected Dictionary<string, string> m_P25CGroupSubGroup_NewGroupID_MapTable;

        /// <summary>
        /// Returns true once every zone has been processed, including when tabZone_New has no rows,
        /// in which case nothing is appended. Any exception ends the conversion, returns false and
        /// puts the exception message into _errorMsg behind a method-name prefix. Statements
        /// already appended to _u4sql before the failure are kept.
        /// </summary>
        private bool convertZoneAndReceivingMode(string _ppsDB, ref string _u4sql, ref string _errorMsg)
        {
            // Both sources point at the same database file: the repository supplies typed
            // receiving-mode objects and the SQLiteDataBase runs the raw zone queries.
            U4PPSDataRepository ppsDataRepository = null;
            SQLiteDataBase ppsDb = null;

            string strAlertToneName = "Test";
            try
            {
                ppsDataRepository = new U4PPSDataRepository(_ppsDB);
                ppsDb = new SQLiteDataBase(_ppsDB);

                string sqlPPS = string.Format("select ID,ZoneNo,Name,Note from tabZone_New;");
                DataTable dt = ppsDb.ExcDataTable(sqlPPS, "");

                // All receiving modes are loaded in one call and then filtered per zone inside the
                // loop, rather than queried once per zone.
                List<ReceivingMode> lstAllRM = ppsDataRepository.GetAllZoneRecevingModeLst();
                if (dt != null && dt.Rows.Count > 0)
                {
                    // This runs only when zones exist, so the Min query returns a row; the lowest
                    // ZoneNo becomes the current zone. For zones 2, 5 and 9 the current zone is
                    // set to 2.
                    sqlPPS = string.Format("select Min(ZoneNo) as minZoneNo from tabZone_New;");
                    DataTable dtCurZone = ppsDb.ExcDataTable(sqlPPS, "");
                    _u4sql += string.Format("update tabCurrentZone set CurrentZoneID ='{0}' ;", dtCurZone.Rows[0]["minZoneNo"]) + System.Environment.NewLine;
                    for (int i = 0; i < dt.Rows.Count; i++)
                    {
                        // Matches receiving modes to this zone by comparing each ZoneIndex with
                        // the row's ZoneNo converted to an int.
                        List<ReceivingMode> lstRM = lstAllRM.FindAll(r => r.ZoneIndex == Convert.ToInt32(dt.Rows[i]["ZoneNo"]));
                        // ModifyByDevice stays 1 when the zone has no receiving modes or when
                        // every one is RECV_OFF. It drops to 0 as soon as one knob has any other
                        // mode. For example, 15 knobs off and 1 knob in conventional mode give 0.
                        int sqlmodifyByDevice = 1;
                        if (lstRM != null && lstRM.Exists(r => r.CurrentMode != (int)ReceivingModeType.RECV_OFF))
                        {
                            sqlmodifyByDevice = 0;
                        }

                        // Single quotes are doubled because the name goes into a quoted SQL
                        // literal; for example O'Neil becomes O''Neil.
                        string strZoneName = string.IsNullOrEmpty(dt.Rows[i]["Name"].ToString()) ? "" : dt.Rows[i]["Name"].ToString().Replace("'", "''");
                        // The zone keeps its source ZoneNo as its ID, and priorityToneID is always
                        // written as 0.
                        _u4sql += string.Format("insert into tabZone(ID, Name, ModifyByDevice, priorityToneID) values('{0}','{1}','{2}','{3}');", dt.Rows[i]["ZoneNo"], strZoneName, sqlmodifyByDevice, 0) + System.Environment.NewLine;
                        // Receiving-mode rows are written only when the zone has exactly 16
                        // entries. A zone with any other count still gets its tabZone row but no
                        // tabReceivingMode or announcement rows.
                        if (lstRM != null && lstRM.Count == 16)
                        {
                            foreach (ReceivingMode rm in lstRM)
                            {
                                // Knobs whose mode is RECV_OFF or numerically lower are skipped
                                // entirely and produce no rows.
                                if (rm.CurrentMode > (int)ReceivingModeType.RECV_OFF)
                                {
                                    // Combines zone and knob into one ID, for example zone 3 and
                                    // knob 7 give 307. The same value is later written as both
                                    // MultiCHScanSettingID and FreeScanSettingID. It stays
                                    // distinct per knob while KnobIndex is below 100.
                                    int knobID = Convert.ToInt32(dt.Rows[i]["ZoneNo"]) * 100 + rm.KnobIndex;
                                    string strName = string.IsNullOrEmpty(rm.ChannelName) ? "" : rm.ChannelName.Replace("'", "''");
                                    int tmpMode = rm.CurrentMode;
                                    // Converts the stored GUI mode code into a receiving-mode
                                    // type. MODE_DUAL_CONV and MODE_AMBETRUNK both map to
                                    // dual-channel scan. Any code not listed here passes through
                                    // unchanged as tmpMode.
                                    switch (rm.CurrentMode)
                                    {
                                        case (int)GUIReceivingMode.MODE_CONVERT:
                                            tmpMode = (int)ReceivingModeType.RECV_CONVENTIONAL_FM;
                                            break;
                                        case (int)GUIReceivingMode.MODE_P25_CONV:
                                            tmpMode = (int)ReceivingModeType.RECV_TRUNKING_CONVENTIONAL_MODE;
                                            break;
                                        case (int)GUIReceivingMode.MODE_DUAL_CONV:
                                        case (int)GUIReceivingMode.MODE_AMBETRUNK:
                                            tmpMode = (int)ReceivingModeType.RECV_DUAL_CH_SCAN;
                                            break;
                                        case (int)GUIReceivingMode.MODE_CROSS_CONV:
                                            tmpMode = (int)ReceivingModeType.RECV_MULTI_ZONE_SCAN;
                                            break;
                                        default:
                                            break;
                                    }
                                    // SupportedMode and CurrentMode both receive the mapped mode.
                                    // DualCHScanSettingID is 0, and CreateFlag and the three
                                    // request flags are all set to 1.
                                    _u4sql += string.Format("insert into tabReceivingMode(ZoneID,knobID,SupportedMode,CurrentMode,DualCHScanSettingID,MultiCHScanSettingID,FreeScanSettingID,CreateFlag,Name,CtCdRequest,ColorCodeRequest,NACRequest) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}');", dt.Rows[i]["ZoneNo"], rm.KnobIndex, tmpMode, tmpMode, 0, knobID, knobID, 1, strName, 1, 1, 1) + System.Environment.NewLine;

                                    if (InitSet.Instance.CurrentRadioType == RadioType.G4)
                                    {
                                        // The tone ID is zero-padded to three digits, for example
                                        // AlertToneID 5 gives G4-ChVoice-005.dat. Only G4 radios
                                        // get a tabChannelAnnouncement row per active knob.
                                        strAlertToneName = string.Format("G4-ChVoice-{0}.dat", rm.AlertToneID.ToString().PadLeft(3, '0'));
                                        _u4sql += string.Format("insert into tabChannelAnnouncement(ZoneID, ChannelID, FileName) values('{0}','{1}','{2}');", dt.Rows[i]["ZoneNo"], rm.KnobIndex, strAlertToneName) + System.Environment.NewLine;

                                    }
                                }
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The caller receives this prefix together with the exception message. Statements
                // appended for earlier zones remain in _u4sql.
                _errorMsg = "convertZoneAndReceivingMode Error:" + ex.Message;
                return false;
            }
            finally
            {
                if (ppsDataRepository != null) ppsDataRepository = null;
                if (ppsDb != null) ppsDb = null;
            }

            return true;
        }

        /// <summary>
        /// Each source table is read exactly once here and shared by every knob row, so the per-row
        /// converters only filter tables that are already in memory. Any exception thrown by those
        /// converters, including conversion errors inside convertChannel, ends up in this catch.
        /// </summary>
        private bool convertSingleCH(string _ppsDB, ref string _u4sql, ref string _errorMsg)
        {
            try
            {
                SQLiteDataBase ppsDb = new SQLiteDataBase(_ppsDB);

                string sqlPPS = string.Format("select * from tabSingleConvCHKnob;");
                DataTable tabSingleConvCHKnob = ppsDb.ExcDataTable(sqlPPS, "");

                sqlPPS = string.Format("select * from tabConvFreqList;");
                DataTable tabConvFreqList = ppsDb.ExcDataTable(sqlPPS, "");

                string sqlTabReceivingMode = "";
                // G4 radios read their receiving modes from a separate table; convertChannel
                // receives whichever table was chosen here.
                if (InitSet.Instance.CurrentRadioType == RadioType.G4)
                {
                    sqlTabReceivingMode = string.Format("select * from tabReceivingMode_NewG4;");
                }
                else
                {
                    sqlTabReceivingMode = string.Format("select * from tabReceivingMode_New;");
                }
                DataTable tabReceivingMode = ppsDb.ExcDataTable(sqlTabReceivingMode, "");

                sqlPPS = string.Format("select * from tabProtocolSetting;");
                DataTable tabProtocolSetting = ppsDb.ExcDataTable(sqlPPS, "");

                sqlPPS = string.Format("select * from tabChannelGroup;");
                DataTable tabChannelGroup = ppsDb.ExcDataTable(sqlPPS, "");

                sqlPPS = string.Format("select * from tabGroupMembers_New;");
                DataTable tabGroupMembers = ppsDb.ExcDataTable(sqlPPS, "");

                sqlPPS = string.Format("select * from tabGroupAddress");
                DataTable tabGroupAddress = ppsDb.ExcDataTable(sqlPPS, "");

                sqlPPS = string.Format("select * from tabMemberAddress");
                DataTable tabMemberAddress = ppsDb.ExcDataTable(sqlPPS, "");

                sqlPPS = string.Format("select * from tabTwoToneSignaling;");
                DataTable tabTwoToneSig = ppsDb.ExcDataTable(sqlPPS, "");

                sqlPPS = string.Format("select * from tabFiveToneSignaling;");
                DataTable tabFiveToneSig = ppsDb.ExcDataTable(sqlPPS, "");

                sqlPPS = string.Format("select * from tabFiveToneFreqSets;");
                DataTable tabFiveToneFreqSet = ppsDb.ExcDataTable(sqlPPS, "");

                sqlPPS = string.Format("select * from tabFiveToneRepeaterSetting;");
                DataTable tabFiveToneRepeater = ppsDb.ExcDataTable(sqlPPS, "");

                sqlPPS = string.Format("select * from tabMDCUDCSignaling;");
                DataTable tabMdcSig = ppsDb.ExcDataTable(sqlPPS, "");

                sqlPPS = string.Format("select * from tabMDCRepeaterSetting;");
                DataTable tabMdcRepeater = ppsDb.ExcDataTable(sqlPPS, "");

                sqlPPS = string.Format("select * from tabDMRSignaling;");
                DataTable tabDmrSig = ppsDb.ExcDataTable(sqlPPS, "");

                sqlPPS = string.Format("select * from tabDMRRepeaterSetting;");
                DataTable tabDmrRepeater = ppsDb.ExcDataTable(sqlPPS, "");

                sqlPPS = string.Format("select * from tabP25Signaling;");
                DataTable tabP25Sig = ppsDb.ExcDataTable(sqlPPS, "");

                sqlPPS = string.Format("select * from tabGroup_New;");
                DataTable tabGroupList = ppsDb.ExcDataTable(sqlPPS, "");

                // Only the columns that convertChannel reads are selected for the two P25
                // sub-group tables.
                string strSQL = "SELECT ChannelID,GroupID,Enable2TSubGroup FROM tabP25TSubGroupEnable";
                DataTable tabP25TSubGroupEnable = ppsDb.ExcDataTable(strSQL, "");

                strSQL = "SELECT ChannelID,GroupID,SubGroupID,SeqNo FROM tabP25TChannelSubGroup";
                DataTable tabP25TChannelSubGroup = ppsDb.ExcDataTable(strSQL, "");

                // When there are no knob rows the method appends nothing and still returns true.
                if (tabSingleConvCHKnob != null && tabSingleConvCHKnob.Rows.Count > 0)
                {
                    for (int i = 0; i < tabSingleConvCHKnob.Rows.Count; i++)
                    {
                        // The scratch string is reset before each converter, so a failed
                        // converter's partial output is never appended. Rows that were already
                        // converted earlier stay in _u4sql. A failed converter is expected to have
                        // set _errorMsg itself.
                        string tmpSQLCmd = "";
                        if (!convertZoneChannelList(tabSingleConvCHKnob.Rows[i], ref tmpSQLCmd, ref _errorMsg))
                        {
                            return false;
                        }
                        _u4sql += tmpSQLCmd;

                        tmpSQLCmd = "";
                        // Converters run in a fixed order for each knob: zone channel list,
                        // channel, receive group and SA list, signaling, contacts, and receive
                        // behavior. The script keeps that order for every channel.
                        if (!convertChannel(tabConvFreqList, tabProtocolSetting, tabReceivingMode, tabSingleConvCHKnob.Rows[i], tabP25TSubGroupEnable, tabP25TChannelSubGroup, ref tmpSQLCmd, ref _errorMsg))
                        {
                            return false;
                        }
                        _u4sql += tmpSQLCmd;

                        tmpSQLCmd = "";
                        if (!convertRecvGroupAndRecvSaList(tabChannelGroup, tabProtocolSetting, tabSingleConvCHKnob.Rows[i], ref tmpSQLCmd, ref _errorMsg))
                        {
                            return false;
                        }
                        _u4sql += tmpSQLCmd;

                        tmpSQLCmd = "";
                        if (!convertSignaling(tabProtocolSetting, tabTwoToneSig, tabFiveToneSig, tabFiveToneFreqSet, tabFiveToneRepeater,
                            tabMdcSig, tabMdcRepeater, tabDmrSig, tabDmrRepeater, tabP25Sig, tabSingleConvCHKnob.Rows[i], ref tmpSQLCmd, ref _errorMsg))
                        {
                            return false;
                        }
                        _u4sql += tmpSQLCmd;

                        tmpSQLCmd = "";
                        if (!convertContactOfChan(tabChannelGroup, tabGroupMembers, tabGroupAddress, tabMemberAddress, tabProtocolSetting, tabSingleConvCHKnob.Rows[i], ref tmpSQLCmd, ref _errorMsg))
                        {
                            return false;
                        }
                        _u4sql += tmpSQLCmd;

                        tmpSQLCmd = "";
                        if (!convertRecvBehaviorByContactID(tabChannelGroup, tabSingleConvCHKnob.Rows[i], tabGroupList, tabProtocolSetting, ref tmpSQLCmd, ref _errorMsg))
                        {
                            return false;
                        }
                        _u4sql += tmpSQLCmd;

                    }
                }
            }
            catch (Exception ex)
            {
                _errorMsg = "convertSingleCH Error:" + ex.Message;
                return false;
            }

            return true;
        }

        /// <summary>
        /// Builds every per-channel statement for one knob row: channel, advanced info, on/off
        /// functions, function parameters, voice call, reset mode, R2R mode, alert mode, record
        /// flag, and P25C two-tone sub-group contacts. Returns false with a message when a required
        /// lookup fails. Exceptions are not caught here, except inside the sub-group loop, and
        /// reach the caller.
        /// </summary>
        protected virtual bool convertChannel(DataTable tabConvFreqList, DataTable tabProtocolSetting, DataTable tabReceivingMode, DataRow singleConvCHKnob,
               DataTable tabP25TSubGroupEnable, DataTable tabP25TChannelSubGroup, ref string u4Sql, ref string errorMsg)
        {
            SChannel tmpChannel = new SChannel();
            SChannelAdvInfo tmpAdvInfo = new SChannelAdvInfo();

            string ChannelID = singleConvCHKnob["ChannelID"].ToString();
            int sqlChannelID = 0;

            // The source channel ID must already be mapped to a numeric target ID. That ID becomes
            // the key that ties together all the tables written below.
            if (m_channelMap.ContainsKey(ChannelID))
            {
                sqlChannelID = m_channelMap[ChannelID];
            }
            else
            {
                errorMsg = "Can not find ChannelID in ChannelMap";
                return false;
            }

            string ConvFreqID = singleConvCHKnob["ConvFreqID"].ToString();
            // When several frequency rows share the FreqID, only the first is used.
            DataRow[] rowsConvFreqList = tabConvFreqList.Select(string.Format("FreqID='{0}'", ConvFreqID));
            if (rowsConvFreqList == null || rowsConvFreqList.Length <= 0)
            {
                errorMsg = "Can not find FreqID in tabConvFreqList";
                return false;
            }

            string selZoneID = singleConvCHKnob["ZoneID"].ToString();
            string selKnobIndex = singleConvCHKnob["KnobIndex"].ToString();
            // The receiving-mode row, found by zone and knob, supplies both the channel name and
            // the receive modes scanned further down.
            DataRow[] rowsReceivingMode = tabReceivingMode.Select(string.Format("ZoneID='{0}' and KnobIndex='{1}'", selZoneID, selKnobIndex));
            if (rowsReceivingMode == null || rowsReceivingMode.Length <= 0)
            {
                errorMsg = "Can not find ChannelName in tabReceivingMode";
                return false;
            }

            // This failure returns false without changing errorMsg, unlike the lookups above it.
            if (!m_ZoneMap.ContainsKey(selZoneID))
            {
                return false;
            }

            int sqlZoneID = m_ZoneMap[selZoneID];

            int sqlProtocolType = -1;
            string sqlProtocolID = singleConvCHKnob["ProtocolSettingID"].ToString();
            // This literal ID skips the tabProtocolSetting lookup and sets protocol type 0. Any
            // other ID must exist in tabProtocolSetting, otherwise the method fails.
            if (sqlProtocolID == "0000000000000000")
            {
                sqlProtocolType = 0;
            }
            else
            {
                // Select runs only when the table has rows; an empty table yields null and takes
                // the not-found path.
                DataRow[] rowsTabProtocolSetting = (tabProtocolSetting.Rows.Count > 0 ? tabProtocolSetting.Select(string.Format("ID='{0}'", sqlProtocolID)) : null);
                if (rowsTabProtocolSetting == null || rowsTabProtocolSetting.Length <= 0)
                {
                    errorMsg = "Can not find ProtocolID in tabProtocolSetting";
                    return false;
                }
                sqlProtocolType = Convert.ToInt32(rowsTabProtocolSetting[0]["ProtocolType"]);
            }

            tmpChannel.ID = sqlChannelID;
            // The name comes from the first matching receiving-mode row, with single quotes
            // doubled for the SQL literal.
            tmpChannel.Name = string.IsNullOrEmpty(rowsReceivingMode[0]["ChannelName"].ToString()) ? "" : rowsReceivingMode[0]["ChannelName"].ToString().Replace("'", "''");
            if (InitSet.Instance.CurrentRadioType == RadioType.G4)
            {
                tmpChannel.IsSupportRepeater = 0;
            }
            else
            {
                // The repeater flag is the inverse of TransmitMode: a TransmitMode of 0 gives 1
                // and any non-zero value gives 0. G4 radios always get 0.
                tmpChannel.IsSupportRepeater = (Convert.ToInt32(rowsConvFreqList[0]["TransmitMode"]) != 0) ? 0 : 1;
            }
            // These columns go through Convert.ToInt32, so a non-numeric value throws, and the
            // exception is reported by convertSingleCH's catch.
            tmpChannel.RxFrequency = Convert.ToInt32(rowsConvFreqList[0]["RxFreq"]);
            tmpChannel.TxFrequency = Convert.ToInt32(rowsConvFreqList[0]["TxFreq"]);
            tmpChannel.RxChanBandWidth = Convert.ToInt32(rowsConvFreqList[0]["RxBandWidth"]);
            tmpChannel.TxChanBandWidth = Convert.ToInt32(rowsConvFreqList[0]["TxBandWidth"]);

            // These advanced-info fields are fixed defaults; only the squelch, emphasis, compander
            // and codes below come from the knob row.
            tmpAdvInfo.ID = sqlChannelID;
            tmpAdvInfo.ChannelType = 0;
            tmpAdvInfo.AutoMute = 1;
            tmpAdvInfo.SideTone = 0;
            tmpAdvInfo.AudioSquelchType = 1;
            // AudioSquelch fills both the carrier and the SINAD squelch settings through the two
            // out parameters.
            GetSquelchValue(Convert.ToInt32(singleConvCHKnob["AudioSquelch"]), out tmpAdvInfo.CarrierSquelchSetting, out tmpAdvInfo.SINADSquelchSetting);
            tmpAdvInfo.Emphasis = Convert.ToInt32(singleConvCHKnob["Emphasis"]);
            tmpAdvInfo.Compander = Convert.ToInt32(singleConvCHKnob["Compander"]);
            tmpAdvInfo.MsgRetries = 2;
            tmpAdvInfo.RFActivityTimeout = 500;
            tmpAdvInfo.UniLongDataEnable = 0;
            
            int _SignallingSquelchLogic = 0; //the default value is silent
            int tmpreceiveMode = 0;
            // Every matching row is scanned, and the last one whose mode is MODE_CONVERT or
            // MODE_AMBE decides the value; other modes leave it unchanged. For example, rows with
            // MODE_AMBE and then MODE_CONVERT end at 0. With no such row it stays 0.
            foreach (DataRow tmpDR in rowsReceivingMode)
            {
                tmpreceiveMode = Convert.ToInt32(tmpDR["CurrentMode"].ToString());
                if (tmpreceiveMode == (int)GUIReceivingMode.MODE_CONVERT)
                {
                    _SignallingSquelchLogic = 0;
                }
                else if (tmpreceiveMode == (int)GUIReceivingMode.MODE_AMBE)
                {
                    _SignallingSquelchLogic = 1;
                }
            }
            // Only the analog and selcall protocol types take the scanned value. P25C and DMR are
            // forced to 0, and any other type leaves the field as the SChannelAdvInfo instance
            // holds it.
            if (sqlProtocolType == (int)Protocol_Type.Convention || sqlProtocolType == (int)Protocol_Type.TwoTone || sqlProtocolType == (int)Protocol_Type.FiveTone
                || sqlProtocolType == (int)Protocol_Type.MDC || sqlProtocolType == (int)Protocol_Type.UnSequence25TSelcall)
            {
                tmpAdvInfo.SignallingSquelchLogic = _SignallingSquelchLogic;
            }
            else if (sqlProtocolType == (int)Protocol_Type.P25C || sqlProtocolType == (int)Protocol_Type.DMR)
            {
                tmpAdvInfo.SignallingSquelchLogic = 0;
            }

            // Only P25C reads SquelchOption from the knob row, and any value other than Normal or
            // All falls back to Normal. Every other protocol uses Normal.
            if (sqlProtocolType == (int)Protocol_Type.P25C)
            {
                tmpAdvInfo.SquelchOption = Convert.ToInt32(singleConvCHKnob["SquelchOption"]);
                if (tmpAdvInfo.SquelchOption != (int)SquelchOption.Normal && tmpAdvInfo.SquelchOption != (int)SquelchOption.All)
                    tmpAdvInfo.SquelchOption = (int)SquelchOption.Normal;
            }
            else
            {
                tmpAdvInfo.SquelchOption = (int)SquelchOption.Normal;
            }


            tmpAdvInfo.ColorCode = Convert.ToInt32(singleConvCHKnob["RxColorCode"]);
            tmpAdvInfo.NAC = Convert.ToInt32(singleConvCHKnob["RxNAC"]);
            // A default group that has no entry in m_groupMap gives DefaultCallID 0 instead of
            // failing.
            string strGruopID = singleConvCHKnob["DefaultGroupID"].ToString();
            if (!m_groupMap.ContainsKey(strGruopID))
            {
                tmpAdvInfo.DefaultCallID = 0;
            }
            else
            {
                tmpAdvInfo.DefaultCallID = m_groupMap[strGruopID];
            }
            tmpAdvInfo.ATGID = 0;
            // The Tx-side squelch fields are copied from the row's Rx columns, while the two STE
            // flags are fixed at 1.
            tmpAdvInfo.TaTxSaType = Convert.ToInt32(singleConvCHKnob["RxSaType"]);
            tmpAdvInfo.TaTxCtFreq = Convert.ToInt32(singleConvCHKnob["RxCTFreq"]);
            tmpAdvInfo.TaTxCtSte = 1;
            tmpAdvInfo.TaTxCdCodeWord = Convert.ToInt32(singleConvCHKnob["RxCDCodeWord"]);
            tmpAdvInfo.TaTxCdSte = 1;
            tmpAdvInfo.TaTxCdModSense = Convert.ToInt32(singleConvCHKnob["RxCDModSense"]);
            // Chooses the power-saving receiver-off duration by protocol; types not listed use
            // 100. Two-tone channels depend on their frequency set, and a set not listed leaves
            // the field as the instance holds it.
            switch (sqlProtocolType)
            {
                case (int)Protocol_Type.Convention:
                    tmpAdvInfo.PowerSavingRxOffDur = 100;
                    break;
                case (int)Protocol_Type.TwoTone:
                    // Unlike the other lookups, two-tone reads its signaling row straight from
                    // m_ppsDb and does not use the preloaded tables. The quotes are escaped
                    // because the ID is placed inside a SQL literal.
                    string sqlCmd = string.Format("select * from tabTwoToneSignaling where ID='{0}';", sqlProtocolID.Replace("'", "''"));
                    DataTable dt = m_ppsDb.ExcDataTable(sqlCmd, "");
                    if (dt != null)
                    {
                        DataRow[] dRows = dt.Select(string.Format("ID='{0}'", sqlProtocolID));
                        if (dRows != null && dRows.Length > 0)
                        {
                            int sqlFreqSetID = Convert.ToInt32(dRows[0]["FreqSetID"]);
                            switch (sqlFreqSetID)
                            {
                                case (int)TwoToneFrequencySet.CCIR:
                                    tmpAdvInfo.PowerSavingRxOffDur = 600;
                                    break;
                                case (int)TwoToneFrequencySet.EEA:
                                    tmpAdvInfo.PowerSavingRxOffDur = 600;
                                    break;
                                case (int)TwoToneFrequencySet.EIA:
                                    tmpAdvInfo.PowerSavingRxOffDur = 1600;
                                    break;
                                case (int)TwoToneFrequencySet.ZVEI1:
                                    tmpAdvInfo.PowerSavingRxOffDur = 350;
                                    break;
                                case (int)TwoToneFrequencySet.ZVEI2:
                                    tmpAdvInfo.PowerSavingRxOffDur = 1600;
                                    break;
                                case (int)TwoToneFrequencySet.ZVEI3:
                                    tmpAdvInfo.PowerSavingRxOffDur = 0;
                                    break;
                            }
                        }
                    }
                    break;
                case (int)Protocol_Type.UnSequence25TSelcall:
                    tmpAdvInfo.PowerSavingRxOffDur = 0;
                    break;
                case (int)Protocol_Type.FiveTone:
                    tmpAdvInfo.PowerSavingRxOffDur = 100;
                    break;
                case (int)Protocol_Type.MDC:
                    tmpAdvInfo.PowerSavingRxOffDur = 100;
                    break;
                case (int)Protocol_Type.P25C:
                    tmpAdvInfo.PowerSavingRxOffDur = 0;
                    break;
                case (int)Protocol_Type.DMR:
                    tmpAdvInfo.PowerSavingRxOffDur = 0;
                    break;
                case (int)Protocol_Type.UDC:
                    tmpAdvInfo.PowerSavingRxOffDur = 0;
                    break;
                default:
                    tmpAdvInfo.PowerSavingRxOffDur = 100;
                    break;
            }
                

            // insert tabChannel
            u4Sql += string.Format("insert into tabChannel(ID,Name,isSupportRepeater,RXFrequency,TXFrequency,RxChanBandWidth,TxChanBandWidth) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');", tmpChannel.ID,
                                tmpChannel.Name, tmpChannel.IsSupportRepeater, tmpChannel.RxFrequency, tmpChannel.TxFrequency, tmpChannel.RxChanBandWidth, tmpChannel.TxChanBandWidth) + System.Environment.NewLine;

            // insert tabChannelAdvInfo
            u4Sql += string.Format("insert into tabChannelAdvInfo(ID,ChannelType,SignallingSquechLogic,AutoMute,SideTone,AudioSquelchType,CarrierSquelchSetting,SINADSquelchSetting,Emphasis,Compander,MsgRetries,RFActivityTimeout,UniLongDataEnable,ColorCode,NAC,DefaultCallID,ATGID,TaTxSaType,\r\n" +
                                   "                                   TaTxCtFreq,TaTxCtSte,TaTxCdCodeWord,TaTxCdSte,TaTxCdModSense,SquelchOption,PowerSavingRxOffDur) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}','{13}','{14}','{15}','{16}','{17}','{18}','{19}','{20}','{21}','{22}','{23}','{24}');", tmpAdvInfo.ID, tmpAdvInfo.ChannelType,
                                   tmpAdvInfo.SignallingSquelchLogic, tmpAdvInfo.AutoMute, tmpAdvInfo.SideTone, tmpAdvInfo.AudioSquelchType, tmpAdvInfo.CarrierSquelchSetting, tmpAdvInfo.SINADSquelchSetting,
                                   tmpAdvInfo.Emphasis, tmpAdvInfo.Compander, tmpAdvInfo.MsgRetries, tmpAdvInfo.RFActivityTimeout, tmpAdvInfo.UniLongDataEnable, tmpAdvInfo.ColorCode, tmpAdvInfo.NAC,
                                   tmpAdvInfo.DefaultCallID, tmpAdvInfo.ATGID, tmpAdvInfo.TaTxSaType, tmpAdvInfo.TaTxCtFreq, tmpAdvInfo.TaTxCtSte, tmpAdvInfo.TaTxCdCodeWord, tmpAdvInfo.TaTxCdSte, tmpAdvInfo.TaTxCdModSense, tmpAdvInfo.SquelchOption, tmpAdvInfo.PowerSavingRxOffDur) + System.Environment.NewLine;


            // insert tabFunctionOnOffOfChan
            if (InitSet.Instance.CurrentRadioType == RadioType.G4)
            {
                // On G4 any positive PushToListen forces VoiceBuffering to the off value, and only
                // otherwise is the VoiceBuffering column read. This positional insert takes
                // TransmitMode from the knob row and writes the scanned signalling squelch logic
                // as the last value.
                int PushToListen = Convert.ToInt32(singleConvCHKnob["PushToListen"].ToString());
                int VoiceBuffering;
                if (PushToListen > 0)
                {
                    VoiceBuffering = (int)PushToListenType.PushToListenTpye_Off;
                }
                else
                {
                    VoiceBuffering = Convert.ToInt32(singleConvCHKnob["VoiceBuffering"].ToString());
                }
                u4Sql += string.Format("insert into tabFunctionOnOffOfChan values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}');", sqlChannelID,
                                            0, 0, 0, 0, 0, 0, singleConvCHKnob["TransmitMode"],
                                            singleConvCHKnob["Privacy"], PushToListen, 0, VoiceBuffering, _SignallingSquelchLogic) + System.Environment.NewLine;
            }
            else
            {
                // On other radio types the same 13 positional values take Encryption from the knob
                // row and TransmitMode from the frequency row, and end with three zeros.
                u4Sql += string.Format("insert into tabFunctionOnOffOfChan values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}', '{12}');", sqlChannelID,
                                        0, 0, 0, singleConvCHKnob["Encryption"], 0, 0, rowsConvFreqList[0]["TransmitMode"],
                                        singleConvCHKnob["Privacy"], singleConvCHKnob["PushToListen"], 0, 0, 0) + System.Environment.NewLine;
            }

            // insert tabFunctionParamOfChan
            int sqlTxPowerSettingID = GetTxPowerSettingID(Convert.ToInt32(singleConvCHKnob["TxPowerLevel"]));
            // The channel's own ID is reused as VoiceCallSetID, rAndRSetID and ResetModeSetID,
            // which matches the ID and SettingID values written to tabVoiceCallSettings,
            // tabR2RModeSetting and tabResetModeSetting below.
            u4Sql += string.Format("insert into tabFunctionParamOfChan(ChannelID,VoiceCallSetID,TxPowerSettingID,rAndRSetID,RFPreformanceId,ResetModeSetID) values('{0}','{1}','{2}','{3}','{4}','{5}');",
                                    sqlChannelID, sqlChannelID, sqlTxPowerSettingID, sqlChannelID, (int)RFPreformance.Off, sqlChannelID) + System.Environment.NewLine;


            // insert tabVoiceCallSetting
            if (InitSet.Instance.CurrentRadioType == RadioType.G4)
            {
                // G4 writes a HangTimeout of 0 whatever the protocol, U4 copies HangTime from the
                // knob row, and any other radio type writes no tabVoiceCallSettings row.
                if (sqlProtocolType == (int)Protocol_Type.TwoTone || sqlProtocolType == (int)Protocol_Type.FiveTone || sqlProtocolType == (int)Protocol_Type.UnSequence25TSelcall)
                {
                    u4Sql += string.Format("insert into tabVoiceCallSettings(ID,DefaultCallID,HangTimeout,PenaltyTime) values('{0}','{1}','{2}','{3}');", sqlChannelID, 0, 0, 0) + System.Environment.NewLine;
                }
                else
                {
                    u4Sql += string.Format("insert into tabVoiceCallSettings(ID,DefaultCallID,HangTimeout,PenaltyTime) values('{0}','{1}','{2}','{3}');", sqlChannelID, 0, 0, 0) + System.Environment.NewLine;
                }
            }
            else if (InitSet.Instance.CurrentRadioType == RadioType.U4)
            {
                u4Sql += string.Format("insert into tabVoiceCallSettings(ID,DefaultCallID,HangTimeout,PenaltyTime) values('{0}','{1}','{2}','{3}');", sqlChannelID, 0, singleConvCHKnob["HangTime"], 0) + System.Environment.NewLine;
            }
            // Reset mode and its delay settings are copied from the knob row; TgidStayTime is
            // fixed at 30 with EnableTgidStayTime set to 0.
            u4Sql += string.Format("insert into tabResetModeSetting(ID,ResetModeClass,DelayNTime,EnableCarrierOffTime,CarrierOffDelayTime,EnableTgidStayTime,TgidStayTime) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');", sqlChannelID, singleConvCHKnob["ResetMode"], singleConvCHKnob["DelayNTime"], singleConvCHKnob["EnableCarrierOffTime"],
                singleConvCHKnob["CarrierOffDelayTime"], 0, 30) + System.Environment.NewLine;

            // insert tabR2RModeSetting
            u4Sql += string.Format("insert into tabR2RModeSetting(SettingID,Mode) values('{0}','{1}');", sqlChannelID, 0) + System.Environment.NewLine;

            // insert tabAlertModeSetting
            int sqlAlertMode = Convert.ToInt32(singleConvCHKnob["AlertMode"].ToString()) - 1;
            // The stored AlertMode is shifted down by one, so 1 becomes mode 0 and 3 becomes mode
            // 2. The alert is written as on and continuous, with 2000 for each of the three
            // durations.
            u4Sql += string.Format("insert into tabAlertModeSetting(id,ch_id,isOn,mode,time,TwoToneAlertType,TwoToneAlertDuration,FiveToneMdcAlertDuration,DigitalAlertDuration,DependOn) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}');", sqlChannelID, sqlChannelID, (int)AlertModeIsOn.AlertModeIsOn_ON, sqlAlertMode, (int)AlertModeTime.AlertModeTime_Continue,
                (int)TwoToneAlertType.Burst, 2000, 2000, 2000, (int)AlertModeDependOn.Off);

            // Flags above RecordState_Open are capped to RecordState_Open, while lower values pass
            // through unchanged.
            int sqlRecordFlag = Convert.ToInt32(singleConvCHKnob["RecordFlag"].ToString());
            if (sqlRecordFlag > (int)RecordState.RecordState_Open)
            {
                sqlRecordFlag = (int)RecordState.RecordState_Open;
            }
            // This row is keyed by the mapped zone ID and the numeric knob index, not by the
            // channel ID.
            u4Sql += string.Format("insert into tabRecvVoiceCallRecordByChannel(ZoneID,KnobID,AllowRecord) values('{0}','{1}','{2}');", sqlZoneID, Convert.ToInt32(selKnobIndex), sqlRecordFlag);

            // Two-tone sub-group contacts are added only for P25C channels. The flag can only be
            // enabled for an Engineer login, and it is read from the first tabP25TSubGroupEnable
            // row for this channel.
            if (sqlProtocolType == (int)Protocol_Type.P25C)
            {
                // The group list is read again from m_ppsDb and is not passed in by the caller.
                string sqlCmd = string.Format("select * from tabGroup_New;");
                DataTable tabGroupList = m_ppsDb.ExcDataTable(sqlCmd, "");

                bool bEnable2TSubGroup = false;
                if (InitSet.Instance.LoginUserType == UserType.Engineer)
                {
                    DataRow[] rowSelectTabP25TSubGroupEnable = (tabP25TSubGroupEnable != null && tabP25TSubGroupEnable.Rows.Count > 0 ? tabP25TSubGroupEnable.Select(string.Format("ChannelID='{0}'", ChannelID)) : null);
                    if (rowSelectTabP25TSubGroupEnable != null && rowSelectTabP25TSubGroupEnable.Count() > 0)
                    {
                        bEnable2TSubGroup = (Convert.ToInt32(rowSelectTabP25TSubGroupEnable[0]["Enable2TSubGroup"].ToString()) > 0) ? true : false;
                    }
                }

                if (bEnable2TSubGroup && tabP25TChannelSubGroup != null && tabP25TChannelSubGroup.Rows.Count > 0)
                {
                    DataRow[] dRows = tabP25TChannelSubGroup.Select(string.Format("ChannelID='{0}'", ChannelID));
                    foreach (DataRow rows in dRows)
                    {
                        // An exception while handling one sub-group row stops only that row; the
                        // loop continues with the next one.
                        try
                        {
                            DataRow[] rowsMain = tabGroupList.Select(string.Format("GroupID='{0}'", rows["GroupID"].ToString()));
                            string oldGroupID = rows["GroupID"].ToString();
                            DataRow[] rowsSub = tabGroupList.Select(string.Format("GroupID='{0}'", rows["SubGroupID"].ToString()));
                            string oldSubGroupID = rows["SubGroupID"].ToString();
                            // Group "A" with sub-group "B" gives the key "A_B". When the key is
                            // absent, strNewGroupID stays null.
                            string key = string.Format("{0}_{1}", oldGroupID, oldSubGroupID);
                            string strNewGroupID = null;
                            if (m_P25CGroupSubGroup_NewGroupID_MapTable.ContainsKey(key))
                            {
                                strNewGroupID = m_P25CGroupSubGroup_NewGroupID_MapTable[key];
                            }
                            if (m_groupMap.ContainsKey(strNewGroupID))
                            {
                                string sqlTabContactOfChan2TSubGroup = string.Format("INSERT INTO tabContactOfChan(ChannelID,ContactID,SignalingType)VALUES({0},{1},{2});",
                                    sqlChannelID, m_groupMap[strNewGroupID], (int)PATCH_RECEIVE_BEHAVIOR.TWO_TCHS_GROUP);
                                // The contact row is appended only if the identical statement is
                                // not already in u4Sql, so several sub-group rows that map to the
                                // same new group add one contact. The receive-group row below is
                                // appended once per matching row.
                                if (!u4Sql.Contains(sqlTabContactOfChan2TSubGroup))
                                {
                                    u4Sql += System.Environment.NewLine + sqlTabContactOfChan2TSubGroup;
                                }

                                string sqlTabRecvGroupList = string.Format("INSERT INTO tabRecvGroupList(ZoneKnobID,SigType,SigID,GroupAddr,GroupId,SeqNo)VALUES('{0}','{1}','{2}','{3}','{4}','{5}');",
                                    sqlChannelID, (int)PATCH_RECEIVE_BEHAVIOR.TWO_TCHS_GROUP, sqlChannelID, "", m_groupMap[strNewGroupID], 0);
                                u4Sql += System.Environment.NewLine + sqlTabRecvGroupList;
                            }
                        }
                        catch (Exception)
                        {

                        }
                    }
                }

            }

            // Reaching this point means every statement for the channel has been appended; the
            // sub-group section never turns the result into false.
            return true;
        }
    }
}
