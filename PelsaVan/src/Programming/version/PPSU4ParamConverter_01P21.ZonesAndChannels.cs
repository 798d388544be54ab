/*
 * Turns a source parameter database, opened by the path ppsDB, into a script of SQL insert and
 * update statements for the target schema, and appends each statement to the caller's u4sql string
 * passed by ref. convertZoneAndReceivingMode writes the current zone, one row per zone and that
 * zone's receiving modes, plus channel announcement rows on G4 radios. convertSingleCH loads every
 * source table once, then hands each knob row to a fixed chain of converters, one of which is
 * convertChannel. convertChannel resolves IDs through the shared maps m_channelMap, m_ZoneMap,
 * m_groupMap and m_P25CGroupSubGroup_NewGroupID_MapTable, so those maps must be filled before it
 * runs. A failure returns false with errorMsg set, and any text already appended to u4sql stays
 * there.
 */
namespace PelsaVan.Programming.version
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Linq;
    using PelsaVan;
    using PelsaVan.Business;
    using PelsaVan.Config;
    using PelsaVan.Programming.version.未確認バックアップバイナリ.規定アドレス版;
    using PelsaVan.ZoneData;
    using ValnoLia.U3.SQLite;

    public partial class PPSU4ParamConverter_01P21 : PPSU4ParamConverterBase
    {
        /// <summary>
        /// Returns true even when tabZone_New has no rows, in which case nothing is appended. Any
        /// exception sets errorMsg, prefixed with the method name, and returns false. Statements
        /// appended before the exception remain in u4sql.
        /// </summary>
        private bool convertZoneAndReceivingMode(string ppsDB, ref string u4sql, ref string errorMsg)
        {
            U4PPSDataRepository repository = null;
            SQLiteDataBase db = null;
            // This initial value is replaced before it is ever written into a statement, because
            // only the G4 branch below uses the variable.
            string strToneFileName = "Test";
            try
            {
                // The repository and the raw database object both open the same ppsDB path. The
                // repository supplies the receiving modes, and db runs the plain queries.
                repository = new U4PPSDataRepository(ppsDB);
                db = new SQLiteDataBase(ppsDB);
                string sqlZone = string.Format("select ID,ZoneNo,Name,Note from tabZone_New;", new object[0]);
                DataTable zonesFromSqlZone = db.ExcDataTable(sqlZone, "");
                // Receiving modes for all zones are loaded once here and filtered per zone inside
                // the loop.
                List<ReceivingMode> recevingModeListFromSQLZone = repository.GetAllZoneRecevingModeLst();
                if ((zonesFromSqlZone != null) && (zonesFromSqlZone.Rows.Count > 0))
                {
                    // The lowest zone number becomes the current zone. For example, zones 3, 5 and
                    // 7 produce CurrentZoneID '3'. This single update is emitted before any zone
                    // insert.
                    sqlZone = string.Format("select Min(ZoneNo) as minZoneNo from tabZone_New;", new object[0]);
                    DataTable minTable = db.ExcDataTable(sqlZone, "");
                    string str5 = u4sql;
                    u4sql = str5 + string.Format("update tabCurrentZone set CurrentZoneID ='{0}' ;", minTable.Rows[0]["minZoneNo"]) + Environment.NewLine;
                    for (int i = 0; i < zonesFromSqlZone.Rows.Count; i++)
                    {
                        // Matches on ZoneNo converted to int. FindAll runs at once, so the lambda
                        // sees the current value of i.
                        List<ReceivingMode> recevingModelistForCurrentZone = recevingModeListFromSQLZone.FindAll(r => r.ZoneNo == Convert.ToInt32(zonesFromSqlZone.Rows[i]["ZoneNo"]));
                        // modifyByDevice becomes 0 when any knob in the zone has a nonzero
                        // CurrentMode. It stays 1 otherwise, including for a zone with no
                        // receiving modes at all.
                        int modifyByDevice = 1;
                        if ((recevingModelistForCurrentZone != null) && recevingModelistForCurrentZone.Exists(r => r.CurrentMode != 0))
                        {
                            modifyByDevice = 0;
                        }
                        else
                        {
                            modifyByDevice = 1;
                        }
                        // DBNull and empty names both become "". Single quotes are doubled so the
                        // name fits inside a quoted SQL literal, so A'B is written as A''B.
                        string Name = string.IsNullOrEmpty(zonesFromSqlZone.Rows[i]["Name"].ToString()) ? "" : zonesFromSqlZone.Rows[i]["Name"].ToString().Replace("'", "''");
                        string str8 = u4sql;
                        // The tabZone ID is taken from the ZoneNo column, not the ID column, and
                        // priorityToneID is fixed at 0.
                        u4sql = str8 + string.Format("insert into tabZone(ID, Name, ModifyByDevice, priorityToneID) values('{0}','{1}','{2}','{3}');", new object[] { zonesFromSqlZone.Rows[i]["ZoneNo"], Name, modifyByDevice, 0 }) + Environment.NewLine;
                        // Receiving-mode rows are written only when the zone has exactly 16 (0x10)
                        // entries. A zone with any other count still gets its tabZone row but no
                        // tabReceivingMode rows.
                        if ((recevingModelistForCurrentZone != null) && (recevingModelistForCurrentZone.Count == 0x10))
                        {
                            foreach (ReceivingMode model in recevingModelistForCurrentZone)
                            {
                                // Knobs whose CurrentMode is 0 or below produce no receiving-mode
                                // row and no announcement row.
                                if (model.CurrentMode > 0)
                                {
                                    // Combines the zone and the knob into one scan setting ID. For
                                    // example, zone 3 with knob 12 gives 3*100+12 = 312. The same
                                    // value is used for both the multi-channel and the free scan
                                    // setting IDs.
                                    int ZonePlusKnobIDVal = (Convert.ToInt32(zonesFromSqlZone.Rows[i]["ZoneNo"]) * 100) + model.KnobIndex;
                                    string CHName = string.IsNullOrEmpty(model.ChannelName) ? "" : model.ChannelName.Replace("'", "''");
                                    int currentModeVal = model.CurrentMode;
                                    // Source modes are remapped as follows: 0x41 becomes 1, 0x21
                                    // becomes 0x20, 0x24 and 0x44 both become 4, and 0x30 becomes
                                    // 0x40. Any other value passes through unchanged. For example,
                                    // 0x24 (36) is written as 4.
                                    switch (model.CurrentMode)
                                    {
                                        case 0x41:
                                            currentModeVal = 1;
                                            break;
                                        case 0x21:
                                            currentModeVal = 0x20;
                                            break;
                                        case 0x24:
                                        case 0x44:
                                            currentModeVal = 4;
                                            break;
                                        case 0x30:
                                            currentModeVal = 0x40;
                                            break;
                                    }
                                    str8 = u4sql;
                                    // The remapped mode is written as both SupportedMode and
                                    // CurrentMode. DualCHScanSettingID is 0, while CreateFlag and
                                    // the three request flags are all 1.
                                    u4sql = str8 + string.Format("insert into tabReceivingMode(ZoneID,knobID,SupportedMode,CurrentMode,DualCHScanSettingID,MultiCHScanSettingID,FreeScanSettingID,CreateFlag,Name,CtCdRequest,ColorCodeRequest,NACRequest) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}');", new object[] { zonesFromSqlZone.Rows[i]["ZoneNo"], model.KnobIndex, currentModeVal, currentModeVal, 0, ZonePlusKnobIDVal, ZonePlusKnobIDVal, 1, CHName, 1, 1, 1 }) + Environment.NewLine;
                                    if (InitSet.Instance.CurrentRadioType == RadioType.G4)
                                    {
                                        // The tone ID is left-padded to three digits, so
                                        // AlertToneID 7 gives G4-ChVoice-007.dat. IDs with three
                                        // or more digits are used as they are.
                                        strToneFileName = string.Format("G4-ChVoice-{0}.dat", model.AlertToneID.ToString().PadLeft(3, '0'));
                                        string u4sqlStr = u4sql;
                                        // ChannelID in this table is the raw KnobIndex, not an ID
                                        // from m_channelMap.
                                        u4sql = u4sqlStr + string.Format("insert into tabChannelAnnouncement(ZoneID, ChannelID, FileName) values('{0}','{1}','{2}');", zonesFromSqlZone.Rows[i]["ZoneNo"], model.KnobIndex, strToneFileName) + Environment.NewLine;
                                    }
                                }
                            }
                        }
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                errorMsg = "convertZoneAndReceivingMode Error:" + ex.Message;
                return false;
            }
            finally
            {
                if (repository != null)
                {
                    repository = null;
                }
                if (db != null)
                {
                    db = null;
                }
            }
        }

        /// <summary>
        /// Every source table is read once up front, and the converters then filter those
        /// DataTables in memory. For each knob row the order is: zone channel list, channel,
        /// receive groups, signaling, contacts, then receive behaviour. The first converter that
        /// returns false stops the whole loop and returns false, keeping its errorMsg and leaving
        /// earlier rows' output in u4sql. The method returns true when tabSingleConvCHKnob is
        /// empty.
        /// </summary>
        private bool convertSingleCH(string ppsDB, ref string u4sql, ref string errorMsg)
        {
            try
            {
                SQLiteDataBase db = new SQLiteDataBase(ppsDB);
                string sql = string.Format("select * from tabSingleConvCHKnob;", new object[0]);
                DataTable tabSingleConvCHKnob = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabConvFreqList;", new object[0]);
                DataTable tabConvFreqList = db.ExcDataTable(sql, "");
                sql = "";
                // G4 radios read receiving modes from tabReceivingMode_NewG4, and other radios
                // read them from tabReceivingMode_New. convertChannel looks up channel names and
                // modes in this table by ZoneID and KnobIndex.
                if (InitSet.Instance.CurrentRadioType == RadioType.G4)
                {
                    sql = string.Format("select * from tabReceivingMode_NewG4;", new object[0]);
                }
                else
                {
                    sql = string.Format("select * from tabReceivingMode_New;", new object[0]);
                }
                DataTable tabReceivingMode = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabProtocolSetting;", new object[0]);
                DataTable tabProtocolSetting = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabChannelGroup;", new object[0]);
                DataTable tabChannelGroup = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabGroupMembers_New;", new object[0]);
                DataTable tabGroupMembers = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabGroupAddress", new object[0]);
                DataTable tabGroupAddress = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabMemberAddress", new object[0]);
                DataTable tabMemberAddress = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabTwoToneSignaling;", new object[0]);
                DataTable tabTwoToneSignaling = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabFiveToneSignaling;", new object[0]);
                DataTable tabFiveToneSignaling = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabFiveToneFreqSets;", new object[0]);
                DataTable tabFiveToneFreqSets = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabFiveToneRepeaterSetting;", new object[0]);
                DataTable tabFiveToneRepeaterSetting = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabMDCUDCSignaling;", new object[0]);
                DataTable tabMDCUDCSignaling = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabMDCRepeaterSetting;", new object[0]);
                DataTable tabMDCRepeaterSetting = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabDMRSignaling;", new object[0]);
                DataTable tabDMRSignaling = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabDMRRepeaterSetting;", new object[0]);
                DataTable tabDMRRepeaterSetting = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabP25Signaling;", new object[0]);
                DataTable tabP25Signaling = db.ExcDataTable(sql, "");
                sql = string.Format("select * from tabGroup_New;", new object[0]);
                DataTable tabGroup = db.ExcDataTable(sql, "");
                // The two P25T sub-group tables are read with explicit columns. convertChannel
                // uses them only for protocol type 8 channels.
                string strSQLtabP25TSubGroupEnable = "SELECT ChannelID,GroupID,Enable2TSubGroup FROM tabP25TSubGroupEnable";
                DataTable tabP25TSubGroupEnable = db.ExcDataTable(strSQLtabP25TSubGroupEnable, "");
                string strSQLtabP25TChannelSubGroup = "SELECT ChannelID,GroupID,SubGroupID,SeqNo FROM tabP25TChannelSubGroup";
                DataTable tabP25TChannelSubGroup = db.ExcDataTable(strSQLtabP25TChannelSubGroup, "");
                if ((tabSingleConvCHKnob != null) && (tabSingleConvCHKnob.Rows.Count > 0))
                {
                    for (int i = 0; i < tabSingleConvCHKnob.Rows.Count; i++)
                    {
                        string CHValue = "";
                        // Each converter fills a fresh empty string through ref. Its output is
                        // appended to u4sql only after it returns true.
                        if (!convertZoneChannelList(tabSingleConvCHKnob.Rows[i], ref CHValue, ref errorMsg))
                        {
                            return false;
                        }
                        u4sql = u4sql + CHValue;
                        string CHAndCHOptionValue = "";
                        if (!convertChannel(tabConvFreqList, tabProtocolSetting, tabReceivingMode, tabSingleConvCHKnob.Rows[i], tabP25TSubGroupEnable, tabP25TChannelSubGroup, ref CHAndCHOptionValue, ref errorMsg))
                        {
                            return false;
                        }
                        u4sql = u4sql + CHAndCHOptionValue;
                        string GroupValue = "";
                        if (!convertRecvGroupAndRecvSaList(tabChannelGroup, tabProtocolSetting, tabSingleConvCHKnob.Rows[i], ref GroupValue, ref errorMsg))
                        {
                            return false;
                        }
                        u4sql = u4sql + GroupValue;
                        string SigValue = "";
                        if (!convertSignaling(tabProtocolSetting, tabTwoToneSignaling, tabFiveToneSignaling, tabFiveToneFreqSets, tabFiveToneRepeaterSetting, tabMDCUDCSignaling, tabMDCRepeaterSetting, tabDMRSignaling, tabDMRRepeaterSetting, tabP25Signaling, tabSingleConvCHKnob.Rows[i], ref SigValue, ref errorMsg))
                        {
                            return false;
                        }
                        u4sql = u4sql + SigValue;
                        string ContactValue = "";
                        if (!convertContactOfChan(tabChannelGroup, tabGroupMembers, tabGroupAddress, tabMemberAddress, tabProtocolSetting, tabSingleConvCHKnob.Rows[i], ref ContactValue, ref errorMsg))
                        {
                            return false;
                        }
                        u4sql = u4sql + ContactValue;
                        string recvBehaviorValue = "";
                        if (!convertRecvBehaviorByContactID(tabChannelGroup, tabSingleConvCHKnob.Rows[i], tabGroup, tabProtocolSetting, ref recvBehaviorValue, ref errorMsg))
                        {
                            return false;
                        }
                        u4sql = u4sql + recvBehaviorValue;
                    }
                }
                return true;
            }
            catch (Exception ex)
            {
                // Only exceptions reach this message. A converter that returns false keeps the
                // errorMsg it set itself.
                errorMsg = "convertSingleCH Error:" + ex.Message;
                return false;
            }
        }

        /// <summary>
        /// Builds every per-channel row for one knob row. It needs four lookups to succeed: the
        /// ChannelID in m_channelMap, the ConvFreqID in tabConvFreqList, the ZoneID and KnobIndex
        /// pair in tabReceivingMode, and the ZoneID in m_ZoneMap. A missing zone returns false
        /// without setting errorMsg. The rows produced are tabChannel, tabChannelAdvInfo, function,
        /// voice call, reset, R2R, alert and record rows, plus P25 sub-group contacts for protocol
        /// type 8.
        /// </summary>
        protected virtual bool convertChannel(DataTable tabConvFreqList, DataTable tabProtocolSetting, DataTable tabReceivingMode, DataRow singleConvCHKnob, DataTable tabP25TSubGroupEnable, DataTable tabP25TChannelSubGroup, ref string u4Sql, ref string errorMsg)
        {
            SChannel cH = new SChannel();
            SChannelAdvInfo advInfo = new SChannelAdvInfo();
            // The source ChannelID string is mapped to the integer cH_ID. cH_ID serves as the key
            // for almost every row written below.
            string sINGLE_CH_ID = singleConvCHKnob["ChannelID"].ToString();
            int cH_ID = 0;
            if (m_channelMap.ContainsKey(sINGLE_CH_ID))
            {
                cH_ID = m_channelMap[sINGLE_CH_ID];
            }
            else
            {
                errorMsg = "Can not find ChannelID in ChannelMap";
                return false;
            }
            string convFreqID = singleConvCHKnob["ConvFreqID"].ToString();
            // When several frequency rows match, only the first one is used.
            DataRow[] freqRow = tabConvFreqList.Select(string.Format("FreqID='{0}'", convFreqID));
            if ((freqRow == null) || (freqRow.Length <= 0))
            {
                errorMsg = "Can not find FreqID in tabConvFreqList";
                return false;
            }
            string zoneID = singleConvCHKnob["ZoneID"].ToString();
            string knobIndex = singleConvCHKnob["KnobIndex"].ToString();
            DataRow[] chNameRow = tabReceivingMode.Select(string.Format("ZoneID='{0}' and KnobIndex='{1}'", zoneID, knobIndex));
            if ((chNameRow == null) || (chNameRow.Length <= 0))
            {
                errorMsg = "Can not find ChannelName in tabReceivingMode";
                return false;
            }
            if (!m_ZoneMap.ContainsKey(zoneID))
            {
                return false;
            }
            int zone_ID = m_ZoneMap[zoneID];
            int protocolType = -1;
            string protocoltypeID = singleConvCHKnob["ProtocolSettingID"].ToString();
            DataRow[] protocolRow;
            if (protocoltypeID == "0000000000000000")
            {
                protocolType = 0;
            }
            else
            {
                // Any other protocol setting ID must match a row in tabProtocolSetting. An empty
                // table yields null, which also fails.
                protocolRow = (tabProtocolSetting.Rows.Count > 0) ? tabProtocolSetting.Select(string.Format("ID='{0}'", protocoltypeID)) : null;
                if ((protocolRow == null) || (protocolRow.Length <= 0))
                {
                    errorMsg = "Can not find ProtocolID in tabProtocolSetting";
                    return false;
                }
                protocolType = Convert.ToInt32(protocolRow[0]["ProtocolType"]);
            }
            cH.ID = cH_ID;
            // Quotes are doubled here in the same way as zone names.
            cH.Name = string.IsNullOrEmpty(chNameRow[0]["ChannelName"].ToString()) ? "" : chNameRow[0]["ChannelName"].ToString().Replace("'", "''");
            // G4 radios always get 0. On other radios, IsSupportRepeater is 1 only when the
            // frequency row's TransmitMode is 0, and 0 for any other value.
            if (InitSet.Instance.CurrentRadioType == RadioType.G4)
            {
                cH.IsSupportRepeater = 0;
            }
            else
            {
                int num2;
                if (Convert.ToInt32(freqRow[0]["TransmitMode"]) != 0)
                {
                    num2 = 0;
                }
                else
                {
                    num2 = 1;
                }
                cH.IsSupportRepeater = num2;
            }
            // The frequency and bandwidth values go through Convert.ToInt32, so each must fit in
            // an int.
            cH.RxFrequency = Convert.ToInt32(freqRow[0]["RxFreq"]);
            cH.TxFrequency = Convert.ToInt32(freqRow[0]["TxFreq"]);
            cH.RxChanBandWidth = Convert.ToInt32(freqRow[0]["RxBandWidth"]);
            cH.TxChanBandWidth = Convert.ToInt32(freqRow[0]["TxBandWidth"]);
            advInfo.ID = cH_ID;
            // These advanced settings are fixed defaults and do not depend on the source row.
            advInfo.ChannelType = 0;
            advInfo.AutoMute = 1;
            advInfo.SideTone = 0;
            advInfo.AudioSquelchType = 1;
            // GetSquelchValue splits the single AudioSquelch level into its two out parameters,
            // the carrier and the SINAD squelch settings.
            GetSquelchValue(Convert.ToInt32(singleConvCHKnob["AudioSquelch"]), out advInfo.CarrierSquelchSetting, out advInfo.SINADSquelchSetting);
            advInfo.Emphasis = Convert.ToInt32(singleConvCHKnob["Emphasis"]);
            advInfo.Compander = Convert.ToInt32(singleConvCHKnob["Compander"]);
            advInfo.MsgRetries = 2;
            advInfo.RFActivityTimeout = 500;
            advInfo.UniLongDataEnable = 0;
            // Walks every matching receiving-mode row, and the last row whose mode is 1 or 0x21
            // decides the result. Other modes keep the previous value. For example, rows with
            // modes 0x21 and then 0x30 give 1.
            int signallingSquechLogic = 0;
            int squelchLogic = 0;
            DataRow[] rowArray2 = chNameRow;
            for (int i = 0; i < rowArray2.Length; i++)
            {
                DataRow row = rowArray2[i];
                squelchLogic = Convert.ToInt32(row["CurrentMode"].ToString());
                if (squelchLogic == 1)
                {
                    signallingSquechLogic = 0;
                }
                else if (squelchLogic == 0x21)
                {
                    signallingSquechLogic = 1;
                }
            }
            // Protocol types 0, 1, 2, 5 and 7 take the computed squelch logic, while types 4 and 8
            // are forced to 0. Other types leave SignallingSquelchLogic unassigned here.
            switch (protocolType)
            {
                case 0:
                case 1:
                case 2:
                case 5:
                case 7:
                    advInfo.SignallingSquelchLogic = signallingSquechLogic;
                    break;

                case 8:
                case 4:
                    advInfo.SignallingSquelchLogic = 0;
                    break;
            }
            // Only protocol type 8 reads SquelchOption, and any value other than 0 or 1 is clamped
            // to 0, so a source value of 2 becomes 0. All other types get 0.
            if (protocolType == 8)
            {
                advInfo.SquelchOption = Convert.ToInt32(singleConvCHKnob["SquelchOption"]);
                if ((advInfo.SquelchOption != 0) && (advInfo.SquelchOption != 1))
                {
                    advInfo.SquelchOption = 0;
                }
            }
            else
            {
                advInfo.SquelchOption = 0;
            }
            advInfo.ColorCode = Convert.ToInt32(singleConvCHKnob["RxColorCode"]);
            advInfo.NAC = Convert.ToInt32(singleConvCHKnob["RxNAC"]);
            string defaultGroupID = singleConvCHKnob["DefaultGroupID"].ToString();
            // A default group that is missing from m_groupMap gives DefaultCallID 0.
            if (!m_groupMap.ContainsKey(defaultGroupID))
            {
                advInfo.DefaultCallID = 0;
            }
            else
            {
                advInfo.DefaultCallID = m_groupMap[defaultGroupID];
            }
            advInfo.ATGID = 0;
            // The source's receive-side signaling values fill the TaTx fields. The two Ste flags
            // are fixed at 1.
            advInfo.TaTxSaType = Convert.ToInt32(singleConvCHKnob["RxSaType"]);
            advInfo.TaTxCtFreq = Convert.ToInt32(singleConvCHKnob["RxCTFreq"]);
            advInfo.TaTxCtSte = 1;
            advInfo.TaTxCdCodeWord = Convert.ToInt32(singleConvCHKnob["RxCDCodeWord"]);
            advInfo.TaTxCdSte = 1;
            advInfo.TaTxCdModSense = Convert.ToInt32(singleConvCHKnob["RxCDModSense"]);
            // Sets the receive-off duration for power saving. Types 0, 5 and 7 and any unlisted
            // type get 100. Types 2, 4, 8 and 9 get 0. Type 1 depends on the two-tone frequency
            // set.
            switch (protocolType)
            {
                case 0:
                    advInfo.PowerSavingRxOffDur = 100;
                    break;

                case 1:
                    {
                        // Type 1 queries m_ppsDb directly by the protocol setting ID, so m_ppsDb
                        // must be open. FreqSetID 1 or 2 gives 600, 3 or 5 gives 0x640 (1600), 4
                        // gives 350 and 6 gives 0. Any other FreqSetID, or no matching row, leaves
                        // the field unassigned here.
                        string twoToneSignalingSql = string.Format("select * from tabTwoToneSignaling where ID='{0}';", protocoltypeID);
                        DataTable twoTonesignalingRows = m_ppsDb.ExcDataTable(twoToneSignalingSql, "");
                        if (twoTonesignalingRows != null)
                        {
                            DataRow[] rowArray3 = twoTonesignalingRows.Select(string.Format("ID='{0}'", protocoltypeID));
                            if ((rowArray3 != null) && (rowArray3.Length > 0))
                            {
                                int num4 = Convert.ToInt32(rowArray3[0]["FreqSetID"]);
                                switch (num4)
                                {
                                    case 1:
                                        advInfo.PowerSavingRxOffDur = 600;
                                        break;
                                    case 2:
                                        advInfo.PowerSavingRxOffDur = 600;
                                        break;
                                    case 3:
                                        advInfo.PowerSavingRxOffDur = 0x640;
                                        break;
                                    case 4:
                                        advInfo.PowerSavingRxOffDur = 350;
                                        break;
                                    case 5:
                                        advInfo.PowerSavingRxOffDur = 0x640;
                                        break;
                                    case 6:
                                        advInfo.PowerSavingRxOffDur = 0;
                                        break;
                                }
                            }
                        }
                        break;
                    }
                case 2:
                    advInfo.PowerSavingRxOffDur = 0;
                    break;

                case 5:
                    advInfo.PowerSavingRxOffDur = 100;
                    break;

                case 7:
                    advInfo.PowerSavingRxOffDur = 100;
                    break;

                case 4:
                    advInfo.PowerSavingRxOffDur = 0;
                    break;

                case 8:
                    advInfo.PowerSavingRxOffDur = 0;
                    break;

                case 9:
                    advInfo.PowerSavingRxOffDur = 0;
                    break;

                default:
                    advInfo.PowerSavingRxOffDur = 100;
                    break;
            }
            // The advanced-info statement that follows has a literal line break inside its column
            // list. Its column is spelled SignallingSquechLogic, and the 25 values must stay in
            // the same order as the column names.
            u4Sql = u4Sql + string.Format("insert into tabChannel(ID,Name,isSupportRepeater,RXFrequency,TXFrequency,RxChanBandWidth,TxChanBandWidth) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');", new object[] { cH.ID, cH.Name, cH.IsSupportRepeater, cH.RxFrequency, cH.TxFrequency, cH.RxChanBandWidth, cH.TxChanBandWidth }) + Environment.NewLine;
            u4Sql = u4Sql + string.Format("insert into tabChannelAdvInfo(ID,ChannelType,SignallingSquechLogic,AutoMute,SideTone,AudioSquelchType,CarrierSquelchSetting,SINADSquelchSetting,Emphasis,Compander,MsgRetries,RFActivityTimeout,UniLongDataEnable,ColorCode,NAC,DefaultCallID,ATGID,TaTxSaType,\r\n                                   TaTxCtFreq,TaTxCtSte,TaTxCdCodeWord,TaTxCdSte,TaTxCdModSense,SquelchOption,PowerSavingRxOffDur) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}','{13}','{14}','{15}','{16}','{17}','{18}','{19}','{20}','{21}','{22}','{23}','{24}');", new object[] { 
                advInfo.ID, advInfo.ChannelType, advInfo.SignallingSquelchLogic, advInfo.AutoMute, advInfo.SideTone, advInfo.AudioSquelchType, advInfo.CarrierSquelchSetting, advInfo.SINADSquelchSetting, advInfo.Emphasis, advInfo.Compander, advInfo.MsgRetries, advInfo.RFActivityTimeout, advInfo.UniLongDataEnable, advInfo.ColorCode, advInfo.NAC, advInfo.DefaultCallID, 
                advInfo.ATGID, advInfo.TaTxSaType, advInfo.TaTxCtFreq, advInfo.TaTxCtSte, advInfo.TaTxCdCodeWord, advInfo.TaTxCdSte, advInfo.TaTxCdModSense, advInfo.SquelchOption, advInfo.PowerSavingRxOffDur
             }) + Environment.NewLine;
            // Inserts into tabFunctionOnOffOfChan without a column list, so the 13 values follow
            // the table's own column order. On G4, voice buffering is forced to 0 whenever
            // PushToListen is above 0; for example, PushToListen 1 with VoiceBuffering 1 writes 0.
            // The last column gets the signalling squelch logic computed above.
            if (InitSet.Instance.CurrentRadioType == RadioType.G4)
            {
                int iPushToListen = Convert.ToInt32(singleConvCHKnob["PushToListen"].ToString());
                int iVoiceBuffering = (iPushToListen > 0) ? 0 : Convert.ToInt32(singleConvCHKnob["VoiceBuffering"].ToString());
                u4Sql = u4Sql + string.Format("insert into tabFunctionOnOffOfChan values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}');", new object[] { cH_ID, 0, 0, 0, 0, 0, 0, singleConvCHKnob["TransmitMode"], singleConvCHKnob["Privacy"], iPushToListen, 0, iVoiceBuffering, signallingSquechLogic }) + Environment.NewLine;
            }
            else
            {
                // Non-G4 radios place Encryption in the fifth position and take TransmitMode from
                // the frequency row rather than from the knob row. The last three values are 0.
                u4Sql = u4Sql + string.Format("insert into tabFunctionOnOffOfChan values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}', '{12}');", new object[] { cH_ID, 0, 0, 0, singleConvCHKnob["Encryption"], 0, 0, freqRow[0]["TransmitMode"], singleConvCHKnob["Privacy"], singleConvCHKnob["PushToListen"], 0, 0, 0 }) + Environment.NewLine;
            }
            // GetTxPowerSettingID maps the source power level to a setting ID. VoiceCallSetID,
            // rAndRSetID and ResetModeSetID all reuse cH_ID, which matches the IDs of the voice
            // call, R2R and reset rows written below.
            int iRow = GetTxPowerSettingID(Convert.ToInt32(singleConvCHKnob["TxPowerLevel"]));
            u4Sql = u4Sql + string.Format("insert into tabFunctionParamOfChan(ChannelID,VoiceCallSetID,TxPowerSettingID,rAndRSetID,RFPreformanceId,ResetModeSetID) values('{0}','{1}','{2}','{3}','{4}','{5}');", new object[] { cH_ID, cH_ID, iRow, cH_ID, 1, cH_ID }) + Environment.NewLine;
            // On G4, HangTimeout is 0 for every protocol. U4 copies HangTime from the knob row.
            // Any other radio type gets no tabVoiceCallSettings row.
            if (InitSet.Instance.CurrentRadioType == RadioType.G4)
            {
                if ((protocolType == 1) || (protocolType == 2) || (protocolType == 5))
                {
                    u4Sql = u4Sql + string.Format("insert into tabVoiceCallSettings(ID,DefaultCallID,HangTimeout,PenaltyTime) values('{0}','{1}','{2}','{3}');", new object[] { cH_ID, 0, 0, 0 }) + Environment.NewLine;
                }
                else
                {
                    u4Sql = u4Sql + string.Format("insert into tabVoiceCallSettings(ID,DefaultCallID,HangTimeout,PenaltyTime) values('{0}','{1}','{2}','{3}');", new object[] { cH_ID, 0, 0, 0 }) + Environment.NewLine;
                }
            }
            else if (InitSet.Instance.CurrentRadioType == RadioType.U4)
            {
                u4Sql = u4Sql + string.Format("insert into tabVoiceCallSettings(ID,DefaultCallID,HangTimeout,PenaltyTime) values('{0}','{1}','{2}','{3}');", new object[] { cH_ID, 0, singleConvCHKnob["HangTime"], 0 }) + Environment.NewLine;
            }
            // The talkgroup stay time is fixed, with the enable flag at 0 and the time at 30.
            u4Sql = u4Sql + string.Format("insert into tabResetModeSetting(ID,ResetModeClass,DelayNTime,EnableCarrierOffTime,CarrierOffDelayTime,EnableTgidStayTime,TgidStayTime) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');", new object[] { cH_ID, singleConvCHKnob["ResetMode"], singleConvCHKnob["DelayNTime"], singleConvCHKnob["EnableCarrierOffTime"], singleConvCHKnob["CarrierOffDelayTime"], 0, 30 }) + Environment.NewLine;
            u4Sql = u4Sql + string.Format("insert into tabR2RModeSetting(SettingID,Mode) values('{0}','{1}');", cH_ID, 0) + Environment.NewLine;
            // AlertMode is shifted to zero-based, so a source value of 1 becomes 0. This statement
            // and the record statement below add no newline, so the next statement continues on
            // the same line after its semicolon.
            int iAlertMode = Convert.ToInt32(singleConvCHKnob["AlertMode"].ToString()) - 1;
            u4Sql = u4Sql + string.Format("insert into tabAlertModeSetting(id,ch_id,isOn,mode,time,TwoToneAlertType,TwoToneAlertDuration,FiveToneMdcAlertDuration,DigitalAlertDuration,DependOn) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}');", new object[] { cH_ID, cH_ID, 1, iAlertMode, 2, 0, 0x7d0, 0x7d0, 0x7d0, 0 });
            // Any RecordFlag above 1 is clamped to 1, and values of 1 or less pass through
            // unchanged.
            int iRecordFlag = Convert.ToInt32(singleConvCHKnob["RecordFlag"].ToString());
            if (iRecordFlag > 1)
            {
                iRecordFlag = 1;
            }
            // Uses the mapped zone_ID together with the numeric KnobIndex.
            u4Sql = u4Sql + string.Format("insert into tabRecvVoiceCallRecordByChannel(ZoneID,KnobID,AllowRecord) values('{0}','{1}','{2}');", zone_ID, Convert.ToInt32(knobIndex), iRecordFlag);
            // Protocol type 8 only. tabGroup_New is re-read through m_ppsDb, and sub-groups are
            // written only for an Engineer login whose tabP25TSubGroupEnable row for this channel
            // has Enable2TSubGroup above 0. Only the first enable row is checked.
            if (protocolType == 8)
            {
                string sql = string.Format("select * from tabGroup_New;", new object[0]);
                DataTable tabGroup = m_ppsDb.ExcDataTable(sql, "");
                bool bExist = false;
                if (InitSet.Instance.LoginUserType == UserType.Engineer)
                {
                    DataRow[] dr = ((tabP25TSubGroupEnable != null) && (tabP25TSubGroupEnable.Rows.Count > 0)) ? tabP25TSubGroupEnable.Select(string.Format("ChannelID='{0}'", sINGLE_CH_ID)) : null;
                    if ((dr != null) && (Enumerable.Count<DataRow>(dr) > 0))
                    {
                        bExist = Convert.ToInt32(dr[0]["Enable2TSubGroup"].ToString()) > 0;
                    }
                }
                if (bExist && ((tabP25TChannelSubGroup != null) && (tabP25TChannelSubGroup.Rows.Count > 0)))
                {
                    // The rowArray2 variable is reused here to hold this channel's group and
                    // sub-group pairs.
                    rowArray2 = tabP25TChannelSubGroup.Select(string.Format("ChannelID='{0}'", sINGLE_CH_ID));
                    for (int i = 0; i < rowArray2.Length; i++)
                    {
                        DataRow row2 = rowArray2[i];
                        try
                        {
                            DataRow[] dtGroupRow = tabGroup.Select(string.Format("GroupID='{0}'", row2["GroupID"].ToString()));
                            string groupID = row2["GroupID"].ToString();
                            DataRow[] dtGroupSubRow = tabGroup.Select(string.Format("GroupID='{0}'", row2["SubGroupID"].ToString()));
                            string groupSubID = row2["SubGroupID"].ToString();
                            // The map key joins the group ID and the sub-group ID with an
                            // underscore, so group 12 with sub-group 34 gives "12_34".
                            string key = string.Format("{0}_{1}", groupID, groupSubID);
                            string newGroupID = null;
                            // A pair is written only when its key resolves through
                            // m_P25CGroupSubGroup_NewGroupID_MapTable and then through m_groupMap.
                            // Any exception while handling one pair skips only that pair.
                            if (m_P25CGroupSubGroup_NewGroupID_MapTable.ContainsKey(key))
                            {
                                newGroupID = m_P25CGroupSubGroup_NewGroupID_MapTable[key];
                            }
                            if (m_groupMap.ContainsKey(newGroupID))
                            {
                                // The contact statement uses unquoted values with SignalingType 8.
                                // It is appended only if the identical text is not already in
                                // u4Sql, so a repeated pair adds just one contact row.
                                string tabContactOfChan = string.Format("INSERT INTO tabContactOfChan(ChannelID,ContactID,SignalingType)VALUES({0},{1},{2});", cH_ID, m_groupMap[newGroupID], 8);
                                if (!u4Sql.Contains(tabContactOfChan))
                                {
                                    u4Sql = u4Sql + Environment.NewLine + tabContactOfChan;
                                }
                                // Unlike the contact row, this receive-group row is appended for
                                // every resolved pair. It uses cH_ID as both ZoneKnobID and SigID,
                                // an empty GroupAddr and SeqNo 0.
                                string tabRecvGroupList = string.Format("INSERT INTO tabRecvGroupList(ZoneKnobID,SigType,SigID,GroupAddr,GroupId,SeqNo)VALUES('{0}','{1}','{2}','{3}','{4}','{5}');", new object[] { cH_ID, 8, cH_ID, "", m_groupMap[newGroupID], 0 });
                                u4Sql = u4Sql + Environment.NewLine + tabRecvGroupList;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            // Returns true once the base rows are written. Pairs skipped in the protocol type 8
            // section do not change the result.
            return true;
        }
    }
}
