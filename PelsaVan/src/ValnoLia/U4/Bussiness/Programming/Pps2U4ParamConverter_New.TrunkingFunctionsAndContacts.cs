/*
 * Converts parameter rows read from a PPS SQLite database into a SQL insert script for the target
 * configuration, appending each statement to the caller's ref string u4sql. The methods read
 * class-level lookup maps (m_groupMap, m_memberMap, m_ZoneMap, m_channelMap,
 * m_P25TruIDProtcolID_SigID_MapTable) to turn PPS keys into target IDs, so those maps must be
 * filled before these methods run. Most methods report failure by returning false and setting
 * errorMsg. Some return false without a message, and convertG4Function and convertDetailScreenItem
 * have no catch, so their exceptions reach the caller. Several steps avoid duplicate rows by
 * searching the text already in u4sql for the exact statement before appending it.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using Ionic.Zip;
using ValnoLia.U3.SQLite;
using ValnoLia.U3.Config;
using ValnoLia.U3.Param;
using ValnoLia.U3.Radio;
using ValnoLia.U3.Bussiness;
using ValnoLia.Platform;
using ValnoLia.Platform.Serilization;
using ValnoLia.Platform.Util;
using ValnoLia.Bussiness;
using ValnoLia.Radio;
using ValnoLia.U4.Bussiness.Config;

namespace ValnoLia.U4.Bussiness.Programming
{
    public partial class Pps2U4ParamConverter_New
    {
        #region 信令转换、呼叫设置
        /// <summary>
        /// Builds, for each knob position of a P25 trunking zone, the channel rows, the per-channel
        /// function, squelch, alert and record settings, the shared signaling, control-channel and
        /// site rows, and the channel's contact and receive-group lists. Any exception inside the
        /// body is caught and returned as false with a message. Rows appended before the failure
        /// stay in u4sql.
        /// </summary>
        public bool convertP25Trunking(string ppsDB, ref string u4sql, ref string errorMsg)
        {
            try
            {
                // Every PPS table below except the receive-mode table is read through this
                // connection, which is opened on the m_ppsDbFile field.
                SQLiteDataBase ppsDb = new SQLiteDataBase(m_ppsDbFile);
                string cmd = @"SELECT ID,ZoneNo,Name FROM tabZone_New;";
                DataTable tabZone_New = ppsDb.ExcDataTable(cmd, "");
                string strCmdRecvMode = "";
                // G4 radios keep their receive-mode rows in a separate table, so the table name is
                // chosen by the current radio type before the query is built.
                if (PelsaVan.InitSet.Instance.CurrentRadioType == PelsaVan.Config.RadioType.G4)
                {
                    strCmdRecvMode = string.Format(@"select * from tabReceivingMode_NewG4;");
                }
                else
                {
                    strCmdRecvMode = string.Format(@"select * from tabReceivingMode_New;");
                }
                
                // The receive-mode table is queried on the m_ppsDb field's connection, not the
                // local one. It is used below only to look up channel names by ZoneID and
                // KnobIndex.
                DataTable tabReceivingMode_New = this.m_ppsDb.ExcDataTable(strCmdRecvMode, "");
                // Each row of this table is one knob position, and the main loop emits one
                // channel's worth of rows per row.
                cmd = @"SELECT ZoneID,KnobIndex,ChannelID,P25TrunkingID,ProtocolSettingID,TxPowerLevel,AudioSquelch,OpenSpeakerLogic,ATGID,HangTime,RFPerformance,PushToListen,Privacy,PriorityGroup,VoiceBuffering,AlertMode,RecordFlag,DutyStatus FROM tabP25TrunkingSystemKnob;";
                DataTable tabP25TrunkingSystemKnob = ppsDb.ExcDataTable(cmd, "");
                cmd = @"SELECT ID, WacnID, SystemID, FullSpectrumScanFlag,
FullSpectrumScanRanges,
StartFreqOfRange1,EndFreqOfRange1,StepSizeOfRange1,
StartFreqOfRange2,EndFreqOfRange2,StepSizeOfRange2,
StartFreqOfRange3,EndFreqOfRange3,StepSizeOfRange3,
SiteTrunkingFlag,ErrorRateThreshold,Name FROM tabP25TrunkingSystem;";
                DataTable tabP25TrunkingSystem = ppsDb.ExcDataTable(cmd, "");
                cmd = @"SELECT ID,AckWaitTimeout,RfssRspWaitTimeout,MFID,AlgId FROM tabP25TSignaling;";
                DataTable tabP25TSignaling = ppsDb.ExcDataTable(cmd, "");

                // The channel-group, group and member tables are loaded once so the per-knob
                // lookups below can use DataTable.Select in memory instead of new queries.
                cmd = @"SELECT ChannelID,GroupID,SeqNo,OffDuty,Priority,OutOfRange,OTA FROM tabChannelGroup";
                DataTable tabChannelGroup = ppsDb.ExcDataTable(cmd, "");
                cmd = @"SELECT GroupID,GroupName,GroupNo,Note,RecordFlag,Type,Relay,Priority,DutyStatus,AlertMode FROM tabGroup_New;";
                DataTable tabGroup = ppsDb.ExcDataTable(cmd, "");
                cmd = @"SELECT MemberID,MemberName,MemberType,RadioNo,RadioType FROM tabMember_New;";
                DataTable tabMember = ppsDb.ExcDataTable(cmd, "");
                cmd = @"SELECT GroupID,MemberID FROM tabGroupMembers_New;";
                DataTable tabGroupMembers = ppsDb.ExcDataTable(cmd, "");

                cmd = @"SELECT CallBackTime FROM tabVoiceCallSetting";
                DataTable tabVoiceCallSetting = ppsDb.ExcDataTable(cmd, "");

                // Holds "P25TrunkingID-ProtocolSettingID" keys already handled, so the signaling,
                // control-channel and site rows for one pair are written only once even when many
                // knobs share it.
                List<string> listSql = new List<string>();

                string strP25TruIDProtcolID = "";
                string strP25TruID = "";
                string strProtooclSetID = "";

                bool bDSP0308Support = false;

                foreach (DataRow tabProtocolSettingRow in tabP25TrunkingSystemKnob.Rows)
                {
                    // Reset for every knob, so only a knob whose own channel has ProtocolType "9"
                    // gets the extra contact row near the end of the loop.
                    bDSP0308Support = false;
                    string channelID;
                    //ZoneID就是旋钮的档位，根据设定，转换为047规定的格式
                    string zoneID = "";
                    // Finds the zone row for this knob. If no zone matches, dr[0] throws and the
                    // outer catch reports the error.
                    DataRow[] dr = tabZone_New.Select(string.Format("ID='{0}'", tabProtocolSettingRow["ZoneID"].ToString()));

                    // The target channel ID combines zone and knob as ZoneNo * 100 + KnobIndex.
                    // For example, ZoneNo 3 and KnobIndex 7 give 307. This value is the key for
                    // nearly every row written for the knob.
                    zoneID = Convert.ToString(Convert.ToInt32(dr[0]["ZoneNo"]) * 100 + Convert.ToInt32(tabProtocolSettingRow["KnobIndex"].ToString()));

                    // Reads the protocol type of the knob's channel. Only the value "9" sets the
                    // flag, and an empty result leaves it false.
                    string strCmdGetChannelType = string.Format("SELECT ProtocolType FROM tabProtocolSetting WHERE ID='{0}'", tabProtocolSettingRow["ChannelID"].ToString());
                    DataTable tabProtocolIDType = ppsDb.ExcDataTable(strCmdGetChannelType, "");
                    if (tabProtocolIDType != null && tabProtocolIDType.Rows.Count > 0)
                    {
                        if (tabProtocolIDType.Rows[0]["ProtocolType"].ToString() == "9")
                        {
                            bDSP0308Support = true;
                        }
                    }


                    // The ZoneID column receives the zone number, not the PPS zone ID, and
                    // ChannelID receives the combined zone/knob value.
                    string cmdInsertZoneChanel = string.Format("INSERT INTO tabZoneChannelList(ZoneID,KnobIndex,ChannelID,CreateFlag)VALUES({0},{1},{2},1);", dr[0]["ZoneNo"].ToString(), tabProtocolSettingRow["KnobIndex"].ToString(), zoneID);
                    u4sql += System.Environment.NewLine + cmdInsertZoneChanel;

                    // VoiceCallSetID reuses the channel ID, so it points at the
                    // tabVoiceCallSettings row written with the same ID further down. The stored
                    // power level is shifted by one, so level 0 becomes 1.
                    string cmdInsertGlobalFunctionParamOfChan = string.Format("INSERT INTO tabFunctionParamOfChan(ChannelID,VoiceCallSetID,TxPowerSettingID,rAndRSetID,RFPreformanceId,ResetModeSetID)VALUES({0},{1},{2},{3},{4},{5});", zoneID, zoneID, Convert.ToInt32(tabProtocolSettingRow["TxPowerLevel"].ToString()) + 1, 0,
                        tabProtocolSettingRow["RFPerformance"], 0);
                    u4sql += System.Environment.NewLine + cmdInsertGlobalFunctionParamOfChan;

                    int nGroupID = 0;
                    DataRow[] drs = tabChannelGroup.Select(string.Format("ChannelID='{0}'", tabProtocolSettingRow["ChannelID"].ToString()));
                    if (drs == null)
                    {
                        errorMsg = "Can not find ChannelID in tabChannelGroup";
                        return false;
                    }

                    // The first channel-group row of this channel decides the default call ID. If
                    // its group was never mapped, the conversion stops with a message.
                    if (!this.m_groupMap.ContainsKey(drs[0]["GroupID"].ToString()))
                    {
                        errorMsg = "Can not find GroupID in GroupMap";
                        return false;
                    }
                    nGroupID = this.m_groupMap[drs[0]["GroupID"].ToString()];

                    int nCarrierTimerProtectedValue = 0;
                    int nSignalingProtectedValue = 0;
                    // Turns the single AudioSquelch level into two values, which are written as
                    // the carrier and SINAD squelch settings of the channel.
                    GetSquelchValue(Convert.ToInt32(tabProtocolSettingRow["AudioSquelch"]), out nCarrierTimerProtectedValue, out nSignalingProtectedValue);

                    // Most columns are fixed constants. Only the channel ID, the two squelch
                    // values, the default call ID taken from the first mapped group, and the ATGID
                    // vary per knob.
                    string cmdInsertChannelAdvInfo = string.Format(@"INSERT INTO tabChannelAdvInfo(ID,ChannelType,SignallingSquechLogic,AutoMute,SideTone,AudioSquelchType,CarrierSquelchSetting,SINADSquelchSetting,Emphasis,Compander,MsgRetries,RFActivityTimeout,UniLongDataEnable,
                                                ColorCode,NAC,DefaultCallID,ATGID,TaTxSaType,TaTxCtFreq,TaTxCtSte,TaTxCdCodeWord,TaTxCdSte,TaTxCdModSense,SquelchOption)VALUES
                                             ({0},0,0,1,0,1,{1},{2},0,0,2,500,0,0,0,{3},{4},0,0,0,0,0,0,0);",
                                                 zoneID, nCarrierTimerProtectedValue, nSignalingProtectedValue, nGroupID, Convert.ToInt32(tabProtocolSettingRow["ATGID"]));
                    u4sql += System.Environment.NewLine + cmdInsertChannelAdvInfo;

                    string tmpZoneID = tabProtocolSettingRow["ZoneID"].ToString();
                    // The zone must also be in m_ZoneMap, whose value is used for the record row
                    // below. If it is missing, the method returns false without setting errorMsg.
                    if (!this.m_ZoneMap.ContainsKey(tmpZoneID))
                    {
                        return false;
                    }
                    int tmpValZoneID = this.m_ZoneMap[tmpZoneID];
                    string strKnobIndex = tabProtocolSettingRow["KnobIndex"].ToString();

                    // The channel name is matched by the original PPS ZoneID and KnobIndex. If no
                    // receive-mode row matches, the name is empty.
                    DataRow[] drChannel = tabReceivingMode_New.Select(string.Format("ZoneID='{0}' and KnobIndex='{1}'", tmpZoneID, strKnobIndex));
                    string chanName = "";
                    if (drChannel != null && drChannel.Length > 0)
                    {
                        // Single quotes are doubled so the name stays inside the SQL string
                        // literal. For example, Bob's becomes Bob''s.
                        chanName = string.IsNullOrEmpty(drChannel[0]["ChannelName"].ToString()) ? "" : drChannel[0]["ChannelName"].ToString().Replace("'", "''");
                    }
                    // The trunking channel row is written with 0 for both frequencies, 1 for both
                    // bandwidths and repeater support off.
                    string cmdInsertChannel = string.Format(@"INSERT INTO tabChannel(ID,Name,isSupportRepeater,RXFrequency,TXFrequency,RxChanBandWidth,TxChanBandWidth)Values
                                    ({0},'{1}',0,0,0,1,1);",
                                                zoneID, chanName);

                    u4sql += System.Environment.NewLine + cmdInsertChannel;

                    // Privacy, push-to-listen, priority group and voice buffering are copied from
                    // the knob row. All other on/off flags are written as 0.
                    string cmdInsertChannelFunctionOnOffParam = string.Format(@"INSERT INTO tabFunctionOnOffOfChan (ChannelID,GPSInformToGroupOn,GPSInformToTmpConsoleOn,GPSInformToConsoleOn,EncryptionOn,Override,RAndRMode,talkAroundOn,privacy,pushtolisten,PriorityCall,DelayPlayVoiceMsg,MonitorModeOn)VALUES
                ({0},0,0,0,0,0,0,0,{1},{2},{3},{4},0);",
                                                zoneID, tabProtocolSettingRow["Privacy"], tabProtocolSettingRow["PushToListen"], tabProtocolSettingRow["PriorityGroup"], tabProtocolSettingRow["VoiceBuffering"]);
                    u4sql += System.Environment.NewLine + cmdInsertChannelFunctionOnOffParam;

                    // Default call, hang and penalty values are all 0, keyed by the same ID that
                    // tabFunctionParamOfChan points to.
                    string strInsertCallSetting = "insert into tabVoiceCallSettings(ID,DefaultCallID,HangTimeout,PenaltyTime) values('{0}','{1}','{2}','{3}');" + System.Environment.NewLine;
                    strInsertCallSetting = string.Format(strInsertCallSetting, zoneID, 0, 0, 0);
                    u4sql += System.Environment.NewLine + strInsertCallSetting;

                    // Reset mode class 0, with both delay times set to 30 and carrier-off
                    // disabled.
                    string strResetModeSetting = "insert into tabResetModeSetting(ID,ResetModeClass,DelayNTime,EnableCarrierOffTime,CarrierOffDelayTime) values('{0}','{1}','{2}','{3}','{4}');" + System.Environment.NewLine;
                    strResetModeSetting = string.Format(strResetModeSetting, zoneID, 0, 30, 0, 30);
                    u4sql += System.Environment.NewLine + strResetModeSetting;

                    //设置报警模式
                    int nAlertMode = Convert.ToInt32(tabProtocolSettingRow["AlertMode"].ToString()) - 1;
                    // The PPS alert mode is stored one higher than the target mode, so AlertMode 3
                    // is written as mode 2. The row is switched on with a time value of 2.
                    u4sql += System.Environment.NewLine + string.Format(@"insert into tabAlertModeSetting(id,ch_id,isOn,mode,time) values('{0}','{1}','{2}','{3}','{4}');", zoneID, zoneID, 1, nAlertMode, 2);

                    //信道接收录音配置
                    u4sql += string.Format(@"insert into tabRecvVoiceCallRecordByChannel(ZoneID,KnobID,AllowRecord) values('{0}','{1}','{2}');",
                        tmpValZoneID,
                        Convert.ToInt32(strKnobIndex),
                        tabProtocolSettingRow["RecordFlag"]);

                    // Builds the key for the signaling map. For example, P25TrunkingID 5 and
                    // ProtocolSettingID 2 give "5-2".
                    strP25TruID = tabProtocolSettingRow["P25TrunkingID"].ToString();
                    strProtooclSetID = tabProtocolSettingRow["ProtocolSettingID"].ToString();
                    strP25TruIDProtcolID = strP25TruID + "-" + strProtooclSetID;
                    // Resolves the signaling ID that ties this knob to its signaling,
                    // control-channel, site, alias and receive-group rows. Any exception from this
                    // lookup lands in the outer catch.
                    int p25TrunTypeSigID = this.m_P25TruIDProtcolID_SigID_MapTable[strP25TruIDProtcolID];//从信令的MAP表中获取SigID

                    //获取对应的多协议表行
                    DataRow[] drTabMultiprotocol = tabP25TrunkingSystem.Select(string.Format("ID='{0}'", tabProtocolSettingRow["P25TrunkingID"].ToString()));

                    //获取对应的协议详细属性表，tabP25TSignaling
                    if (!listSql.Contains(strP25TruIDProtcolID))
                    {
                        // The key is recorded before the rows are written, so later knobs with the
                        // same pair skip this whole block.
                        listSql.Add(strP25TruIDProtcolID);
                        DataRow[] dtTabP25TSignaling = tabP25TSignaling.Select(string.Format("ID='{0}'", tabProtocolSettingRow["ProtocolSettingID"].ToString()));
                        // When full-spectrum scan is off, the range count is written as 0 whatever
                        // the stored range count is.
                        int nScanFlag = Convert.ToInt32(drTabMultiprotocol[0]["FullSpectrumScanFlag"]);
                        int nScanRange = nScanFlag == 0 ? 0 : Convert.ToInt32(drTabMultiprotocol[0]["FullSpectrumScanRanges"]);

                        //写入信令参数表 tabP25TrunkingSignaling
                        string cmdInsertP25TrunkingSignaling = @"INSERT INTO tabP25TrunkingSignaling(
SigID,ACKWaitTimeout,RfssRspWaitTimeout,MFID,AlgId,WacnID,SystemID,
WacnSystemIDCheckSkipFlag,
FullSpectrumScanFlag,
FullSpectrumScanTimer,
FullSpectrumScanRanges,StartFreqOfRange1,EndFreqOfRange1,StepSizeOfRange1,StartFreqOfRange2,EndFreqOfRange2,StepSizeOfRange2,StartFreqOfRange3,EndFreqOfRange3,StepSizeOfRange3,SiteTrunkingFlag,OutOfRangeErrorRate)VALUES
                    ('{0}','{1}','{2}','{3}','{4}','{5}','{6}','0','{7}','0','{8}','{9}','{10}','{11}','{12}','{13}','{14}','{15}','{16}','{17}','{18}','{19}');";

                        // The placeholders are filled in order: the signaling ID and four values
                        // from tabP25TSignaling, the system's WACN and system IDs, scan flag and
                        // range count, three start/end/step triples, and the site trunking flag.
                        // The final argument, 10, is written as OutOfRangeErrorRate.
                        cmdInsertP25TrunkingSignaling = string.Format(cmdInsertP25TrunkingSignaling, p25TrunTypeSigID, dtTabP25TSignaling[0]["ACKWaitTimeout"].ToString(),
                            dtTabP25TSignaling[0]["RfssRspWaitTimeout"].ToString(), dtTabP25TSignaling[0]["MFID"].ToString(), dtTabP25TSignaling[0]["AlgId"].ToString(),
                            drTabMultiprotocol[0]["WacnID"].ToString(), drTabMultiprotocol[0]["SystemID"].ToString(), nScanFlag, nScanRange,
                            drTabMultiprotocol[0]["StartFreqOfRange1"].ToString(), drTabMultiprotocol[0]["EndFreqOfRange1"].ToString(),
                            drTabMultiprotocol[0]["StepSizeOfRange1"].ToString(), drTabMultiprotocol[0]["StartFreqOfRange2"].ToString(), drTabMultiprotocol[0]["EndFreqOfRange2"].ToString(),
                            drTabMultiprotocol[0]["StepSizeOfRange2"].ToString(), drTabMultiprotocol[0]["StartFreqOfRange3"].ToString(), drTabMultiprotocol[0]["EndFreqOfRange3"].ToString(),
                            drTabMultiprotocol[0]["StepSizeOfRange3"].ToString(), drTabMultiprotocol[0]["SiteTrunkingFlag"].ToString(), 10);
                        u4sql += System.Environment.NewLine + cmdInsertP25TrunkingSignaling;

                        // Grouping by RxFreq gives one row per distinct receive frequency, ordered
                        // by ID.
                        string tabChannelLcns = string.Format("select ID,RxFreq from tabp25trunkingControlCH where P25TrunkingID='{0}' Group By RxFreq Order By ID;", tabProtocolSettingRow["P25TrunkingID"]);
                        DataTable tabChannelLcnsDt = ppsDb.ExcDataTable(tabChannelLcns, "");
                        int infoIDIdx = 0;
                        foreach (DataRow tabChannelLcnsRow in tabChannelLcnsDt.Rows)
                        {
                            //写入控制信道 tabP25TrunkingControlChannels
                            string cmdInsertP25ControlCHs = @"INSERT INTO tabP25TrunkingControlChannels(SigID,SeqNo,RxChFreq,RfssID,SiteID)VALUES({0},{1},{2},{3},{4});";
                            // Sequence numbers count down from 256. The first control channel gets
                            // 256, the next 255, and so on.
                            cmdInsertP25ControlCHs = string.Format(cmdInsertP25ControlCHs, p25TrunTypeSigID, 256 - infoIDIdx++, tabChannelLcnsRow["RxFreq"], 0, 0);
                            // The exact statement is skipped if the script already holds it.
                            if (!u4sql.Contains(cmdInsertP25ControlCHs))
                            {
                                u4sql += System.Environment.NewLine + cmdInsertP25ControlCHs;
                            }
                        }

                        string tabP25TrunkingSites = string.Format("SELECT P25TrunkingID, ID, Name, RFSSID, SiteID FROM tabP25TrunkingSite WHERE P25TrunkingID='{0}' ", tabProtocolSettingRow["P25TrunkingID"]);
                        DataTable tabP25TrunkingSitesDt = ppsDb.ExcDataTable(tabP25TrunkingSites, "");
                        // Restarts the countdown so sites also number from 256.
                        infoIDIdx = 0;
                        foreach (DataRow tabP25TrunkingSitesRow in tabP25TrunkingSitesDt.Rows)
                        {
                            // Matches only the statement prefix up to SiteID, so a site with the
                            // same signaling, RFSS and site IDs is written once even if its name
                            // differs.
                            if (!u4sql.Contains(@"INSERT INTO tabP25TrunkingSites(SigID,RfssID,SiteID,SiteName,SeqNo)
VALUES('" + p25TrunTypeSigID + @"','" + tabP25TrunkingSitesRow["RFSSID"] + @"','" + tabP25TrunkingSitesRow["SiteID"] + @"',"))
                            {
                                string cmdInsertP25TrunkingSites = @"INSERT INTO tabP25TrunkingSites(SigID,RfssID,SiteID,SiteName,SeqNo)
VALUES('{0}','{1}','{2}','{3}','{4}');";
                                string name = string.IsNullOrEmpty(tabP25TrunkingSitesRow["Name"].ToString()) ? "" : tabP25TrunkingSitesRow["Name"].ToString().Replace("'", "''");
                                cmdInsertP25TrunkingSites = string.Format(cmdInsertP25TrunkingSites, p25TrunTypeSigID, tabP25TrunkingSitesRow["RFSSID"], tabP25TrunkingSitesRow["SiteID"], name, 256 - infoIDIdx++);
                                u4sql += System.Environment.NewLine + cmdInsertP25TrunkingSites;
                            }
                        }
                    }
                    // The alias comes from the trunking system's name, with quotes doubled. Knobs
                    // sharing a signaling ID produce identical statements, so the Contains check
                    // keeps only one.
                    string strNameP25 = string.IsNullOrEmpty(drTabMultiprotocol[0]["Name"].ToString()) ? "" : drTabMultiprotocol[0]["Name"].ToString().Replace("'", "''");
                    string cmdInsertSystemAlias = string.Format(@"INSERT INTO tabSystemAlias(SigType,SigID,SystemAlias)Values('{0}','{1}','{2}');", 9, p25TrunTypeSigID, strNameP25);
                    if (!u4sql.Contains(cmdInsertSystemAlias))
                    {
                        u4sql += System.Environment.NewLine + cmdInsertSystemAlias;
                    }

                    // Every channel-group row of this knob's channel adds contact and
                    // receive-group entries.
                    if (tabChannelGroup != null && tabChannelGroup.Rows.Count > 0)
                    {
                        DataRow[] tabChannelGroupRows = tabChannelGroup.Select(string.Format("ChannelID='{0}'", tabProtocolSettingRow["ChannelID"].ToString()));

                        foreach (DataRow tabChannelGroupRow in tabChannelGroupRows)
                        {
                            DataRow[] drGroup = tabGroup.Select(string.Format("GroupID='{0}'", tabChannelGroupRow["GroupID"].ToString()));

                            // Groups missing from m_groupMap are skipped here, unlike the
                            // first-group check above, which aborts.
                            if (!m_groupMap.ContainsKey(tabChannelGroupRow["GroupID"].ToString()))
                            {
                                continue;
                            }

                            int nDestID = this.m_groupMap[tabChannelGroupRow["GroupID"].ToString()];
                            // Adds the group itself as a contact of the channel, written once per
                            // channel/group pair.
                            string cmdInsertContactOfChannel = string.Format(@"INSERT INTO tabContactOfChan(ChannelID,ContactID,SignalingType)VALUES({0},{1},{2});", zoneID, nDestID, 9);
                            if (!u4sql.Contains(cmdInsertContactOfChannel))
                            {
                                u4sql += System.Environment.NewLine + cmdInsertContactOfChannel;
                            }

                            //查找此道组对应的成员
                            DataRow[] arrGroupMembers = tabGroupMembers.Select(string.Format("GroupID='{0}'", tabChannelGroupRow["GroupID"].ToString()));
                            foreach (DataRow arrGroupMemberRow in arrGroupMembers)
                            {
                                //判断此成员是否有该协议的地址
                                string strCmdGetMemberInfo = string.Format("SELECT Address FROM tabMemberAddress WHERE MemberID='{0}' AND Protocoltype='{1}'",
                                    arrGroupMemberRow["MemberID"],
                                    9);

                                // Only members that have an address stored for protocol type 9
                                // become channel contacts.
                                DataTable tabMemberProperty = ppsDb.ExcDataTable(strCmdGetMemberInfo, "");
                                if (tabMemberProperty.Rows.Count > 0)
                                {
                                    //4.0的配置参数的接收对象为7层，增加接收成员信息，有多少个项目，就写多少行
                                    string cmdInsertMemberOfChan = string.Format(@"INSERT INTO tabContactOfChan(ChannelID,ContactID,SignalingType)VALUES({0},{1},{2});", zoneID, this.m_memberMap[arrGroupMemberRow["MemberID"].ToString()], 9);
                                    if (!u4sql.Contains(cmdInsertMemberOfChan))
                                    {
                                        u4sql += System.Environment.NewLine + cmdInsertMemberOfChan;
                                    }
                                }
                            }

                            // A null SeqNo in the channel-group row is written as 0.
                            int val_seqNo = 0;
                            if (!tabChannelGroupRow.IsNull("SeqNo"))
                            {
                                val_seqNo = Convert.ToInt32(tabChannelGroupRow["SeqNo"]);
                            }
                            string cmdGroupList = @"INSERT INTO tabRecvGroupList(ZoneKnobID,SigType,SigID,GroupAddr,GroupId,SeqNo)VALUES('{0}','{1}','{2}','{3}','{4}','{5}');";

                            // GroupAddr is written empty. This insert has no duplicate check, so
                            // each channel-group row yields one receive-group row.
                            cmdGroupList = string.Format(cmdGroupList, zoneID, 9, p25TrunTypeSigID, "", nDestID, val_seqNo);
                            u4sql += System.Environment.NewLine + cmdGroupList;
                        }
                        // For a knob whose channel protocol type is "9", contact ID 65535 is also
                        // added to the channel.
                        if (bDSP0308Support)
                        {
                            string cmdInsertContactOfChannel = string.Format(@"INSERT INTO tabContactOfChan(ChannelID,ContactID,SignalingType)VALUES({0},{1},{2});", zoneID, (int)ushort.MaxValue, 9);
                            u4sql += System.Environment.NewLine + cmdInsertContactOfChannel;
                        }

                        string strCmd = "";
                        // Appends the receive-behaviour statements built by
                        // convertRecvBehaviorByContactID. If that method returns false, this one
                        // returns false with the errorMsg it was given.
                        if (!convertRecvBehaviorByContactID(tabChannelGroup, tabProtocolSettingRow, tabGroup, ref strCmd, ref errorMsg))
                        {
                            return false;
                        }
                        u4sql += strCmd;
                    }
                }

            }
            catch (Exception ex)
            {
                // The exception message is prefixed with the method name. u4sql keeps every
                // statement appended before the failure.
                errorMsg = "convertP25Trunking Error:" + ex.Message;
                return false;
            }

            return true;
        }
        #endregion

        #region 功能类模块转换
        /// <summary>
        /// PPS功能参数表
        /// </summary>
        public bool convertFunction(string ppsDB, ref string u4sql, ref string errorMsg)
        {
            // Runs the function converters in a fixed order and appends each returned script to
            // u4sql. If one throws, the later ones are not run, and u4sql keeps what the earlier
            // ones added.
            try
            {
                //物理按键
                u4sql = (u4sql + this.convertRadioBase(ppsDB));
                //呼叫设置
                u4sql = (u4sql + this.convertVoiceCallSetting(ppsDB));
                //紧急报警
                u4sql = (u4sql + this.convertEmergencySetting(ppsDB));
                //人员倒地
                u4sql = (u4sql + this.convertManDownSetting(ppsDB));
                //短信
                u4sql = (u4sql + this.convertConnedMessage(ppsDB));
                //定位短信
                u4sql = (u4sql + this.convertTextMessage(ppsDB));
                //图片
                u4sql = (u4sql + this.convertImageMessage(ppsDB));
                //解禁
                u4sql = (u4sql + this.convertOTAPassWordSetting(ppsDB));
                //遥毙
                u4sql = (u4sql + this.convertRemoteMonitorSetting(ppsDB));
                //其它
                u4sql = (u4sql + this.convertOtherFunctionSetting(ppsDB));
                //基本辅助信息参数
                u4sql = (u4sql + this.convertDeviceparameters(ppsDB));

                // The DSP engineering parameters are converted after the device parameters and
                // before the capability table.
                u4sql = (u4sql + this.convertDSPEngineerParam(ppsDB));

                //通道能力表
                u4sql = (u4sql + this.convertCap(ppsDB));
            }
            catch (Exception ex)
            {
                // The message carries only the exception text with the method prefix; which
                // sub-converter failed is not recorded.
                errorMsg = "convertFunction Error:" + ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// Writes a tabDispatchChannel row for each conventional or P25 trunking knob whose
        /// DispatchCHFlag is 0. It always returns true and has no catch, so database exceptions
        /// reach the caller.
        /// </summary>
        public bool convertG4Function(string ppsDB, ref string u4sql, ref string errorMsg)
        {
            SQLiteDataBase ppsDb = new SQLiteDataBase(ppsDB);
            // Reads the conventional knobs that have DispatchCHFlag 0.
            string strCmd = @"SELECT ChannelID  FROM tabSingleConvCHKnob WHERE DispatchCHFlag=0;";
            DataTable dtSingleConvCHKnob = ppsDb.ExcDataTable(strCmd, "");
            if (dtSingleConvCHKnob != null && dtSingleConvCHKnob.Rows.Count > 0)
            {
                foreach (DataRow dr in dtSingleConvCHKnob.Rows)
                {
                    // Channels absent from m_channelMap are skipped silently. Mapped ones are
                    // written with their target channel ID.
                    if (m_channelMap.ContainsKey(dr["ChannelID"].ToString()))
                    {
                        u4sql += string.Format("INSERT INTO tabDispatchChannel(DispatchChannelID)Values('{0}');", m_channelMap[dr["ChannelID"].ToString()]);
                    }
                }
            }

            // The same selection and mapping are repeated for P25 trunking knobs, so one mapped
            // channel ID can appear in both passes.
            strCmd = @"SELECT ChannelID  FROM tabP25TrunkingSystemKnob WHERE DispatchCHFlag=0;";
            DataTable dtP25TrunkingSystemKnob = ppsDb.ExcDataTable(strCmd, "");
            if (dtP25TrunkingSystemKnob != null && dtP25TrunkingSystemKnob.Rows.Count > 0)
            {
                foreach (DataRow dr in dtP25TrunkingSystemKnob.Rows)
                {
                    if (m_channelMap.ContainsKey(dr["ChannelID"].ToString()))
                    {
                        u4sql += string.Format("INSERT INTO tabDispatchChannel(DispatchChannelID)Values('{0}');", m_channelMap[dr["ChannelID"].ToString()]);
                    }
                }
            }
            return true;
        }
        #endregion

        #region 信息屏幕
        /// <summary>
        /// Copies every detail-screen item into the target table except those excluded below. It
        /// always returns true, and a non-numeric RecvMode or Item makes int.Parse throw to the
        /// caller.
        /// </summary>
        public bool convertDetailScreenItem(string ppsDB, ref string u4sql, ref string errorMsg)
        {
            SQLiteDataBase ppsDb = new SQLiteDataBase(ppsDB);
            string strCmd = @"SELECT * FROM tabDetailScreenItem;";
            DataTable tabDetailScreenItem = ppsDb.ExcDataTable(strCmd, "");
            if (null != tabDetailScreenItem && tabDetailScreenItem.Rows.Count > 0)
            {
                foreach (DataRow dataRow in tabDetailScreenItem.Rows)
                {
                    int nRecvMode = int.Parse(dataRow["RecvMode"].ToString());
                    int nItem = int.Parse(dataRow["Item"].ToString());

                    // Item 5 is dropped for receive modes 3 to 6. Item 5 with any other mode, and
                    // other items with these modes, are still copied.
                    if (nRecvMode == 3 && nItem == 5
                        || nRecvMode == 4 && nItem == 5
                        || nRecvMode == 5 && nItem == 5
                        || nRecvMode == 6 && nItem == 5)
                    {
                        //RecvMode 3/4/5/6时的第5项不转换
                        continue;
                    }

                    // All nine columns are copied unchanged from the PPS row, one statement per
                    // line.
                    u4sql += string.Format("INSERT INTO tabDetailScreenItem(Style, RecvMode, Item, ItemIndex, ContentColor, FontSize, BackgroundColor, LineHeight, Alignment)VALUES('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}');",
                        dataRow["Style"], dataRow["RecvMode"], dataRow["Item"], dataRow["ItemIndex"], dataRow["ContentColor"], dataRow["FontSize"], dataRow["BackgroundColor"], dataRow["LineHeight"], dataRow["Alignment"]) + System.Environment.NewLine;
                }
            }
            return true;
        }
        /// <summary>
        /// 转换频率
        /// </summary>
        private string convertFreeScanOld(int startFreq, int endFreq)
        {
            StringBuilder sb = new StringBuilder();
            return sb.ToString();
        }
        #endregion

        #region 群组与成员
        //群组
        public bool convertGroupContacts(string ppsDB, ref string u4sql, ref string errorMsg)
        {
            // Writes one tabContacts row per PPS group. For G4 radios it also writes a record
            // setting and a relay setting for each group except the one whose GroupID equals the
            // fixed literal tested below.
            try
            {
                SQLiteDataBase ppsDb = new SQLiteDataBase(ppsDB);
                string strCmd = string.Format(@"select * from tabGroup_New;");
                DataTable tabGroup_New = ppsDb.ExcDataTable(strCmd, "");
                // One SContact is reused for every row. Each field is reassigned before the insert
                // is built, so no value carries over from the previous group.
                SContact contacts = new SContact();
                if (null != tabGroup_New && tabGroup_New.Rows.Count > 0)
                {
                    for (int i = 0; i < tabGroup_New.Rows.Count; i++)
                    {
                        string id = tabGroup_New.Rows[i]["GroupID"].ToString();
                        // The contact ID is the group number, not the PPS GroupID string. That
                        // string is kept only for the special-ID test.
                        contacts.id = Convert.ToInt32(tabGroup_New.Rows[i]["GroupNo"]);
                        contacts.name = string.IsNullOrEmpty(tabGroup_New.Rows[i]["GroupName"].ToString()) ? "" : tabGroup_New.Rows[i]["GroupName"].ToString().Replace("'", "''");
                        // The group with the literal GroupID gets idType 0, and every other group
                        // gets CallTypeGroup.
                        contacts.idType = id == "0000000000000000" ? 0 : (int)CallType.CallTypeGroup;//目前只支持0和2，组呼和广播呼
                        // Every group is written with the same role value, MemberTypePRM_Radio.
                        contacts.role = (int)MemberType.MemberTypePRM_Radio;//组永远是：1(无人值守)、2(有人值守)
                        contacts.isRaldafen = 0;//是否是统一地址，群组设置为0，统一号码时特殊处理
                        contacts.note = string.IsNullOrEmpty(tabGroup_New.Rows[i]["Note"].ToString()) ? "" : tabGroup_New.Rows[i]["Note"].ToString().Replace("'", "''");
                        u4sql += string.Format("insert into tabContacts(id, name, idType, role, isRaldafen, note) values('{0}','{1}','{2}','{3}','{4}','{5}');",
                            contacts.id, contacts.name, contacts.idType, contacts.role, contacts.isRaldafen, contacts.note) + System.Environment.NewLine;

                        int nRecord = 0;
                        #region G4时，组或广播ிதண|保存到录音配置表中
                        // G4 only: the group's RecordFlag becomes the record permission for that
                        // contact ID.
                        if (PelsaVan.InitSet.Instance.CurrentRadioType == PelsaVan.Config.RadioType.G4 &&
                            id != "0000000000000000")
                        {
                            nRecord = Convert.ToInt32(tabGroup_New.Rows[i]["RecordFlag"]);

                            u4sql += string.Format("insert into tabRecvVoiceCallRecordByContactID(DestContactID,AllowRecord) values('{0}','{1}');",
                                             contacts.id, nRecord);
                        }
                        #endregion

                        // The constant 1 fills the RelayID column. Status and timer default to 0
                        // and are set from the Relay value below.
                        int isOn = 1;
                        int operateStatus = 0;
                        int timer = 0;
                        if (PelsaVan.InitSet.Instance.CurrentRadioType == PelsaVan.Config.RadioType.G4 &&
                            id != "0000000000000000")
                        {
                            // Relay 0 gives DisableRelay with timer 0. A value equal to
                            // InfinityRelay gives EnableRelay with timer 0. A value strictly
                            // between the two gives EnableRelay with the value as timer. Any other
                            // value keeps status 0 and timer 0.
                            int nRelay = Convert.ToInt32(tabGroup_New.Rows[i]["Relay"]);
                            if (nRelay == 0)
                            {
                                operateStatus = (int)RelayAndDutyStatus.DisableRelay;
                                timer = 0;
                            }
                            else if (nRelay == (int)RelayAndDutyStatus.InfinityRelay)
                            {
                                operateStatus = (int)RelayAndDutyStatus.EnableRelay;
                                timer = 0;
                            }
                            else if (nRelay > (int)RelayAndDutyStatus.DisableRelay &&
                                nRelay < (int)RelayAndDutyStatus.InfinityRelay)
                            {
                                operateStatus = (int)RelayAndDutyStatus.EnableRelay;
                                timer = nRelay;
                            }

                            //off即 休眠状态目前不用设置
                            u4sql += string.Format("insert into tabContactOfRelayCtl(ContactID,RelayID,RelayCtrl,RelayOnTime) values('{0}','{1}','{2}','{3}');",
                                                   contacts.id, isOn, operateStatus, timer);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                errorMsg = "convertGroupContacts Error:" + ex.Message;
                return false;
            }
            return true;
        }
        //成员
        public bool convertMemberContacts(string ppsDB, ref string u4sql, ref string errorMsg)
        {
            // Writes one tabContacts row per PPS member, plus a tabDispatcherCenter row for
            // members flagged as dispatchers.
            try
            {
                SQLiteDataBase ppsDb = new SQLiteDataBase(ppsDB);
                string strCmd = string.Format(@"select MemberID, MemberName, MemberType, RadioNo,RadioType,Dispatcher from tabMember_New;");
                DataTable tabMember_New = ppsDb.ExcDataTable(strCmd, "");
                SContact contacts = new SContact();
                if (null != tabMember_New && tabMember_New.Rows.Count > 0)
                {
                    for (int i = 0; i < tabMember_New.Rows.Count; i++)
                    {
                        // The member's radio number becomes the contact ID, the same value later
                        // written to tabDispatcherCenter.
                        contacts.id = Convert.ToInt32(tabMember_New.Rows[i]["RadioNo"]);
                        contacts.name = string.IsNullOrEmpty(tabMember_New.Rows[i]["MemberName"].ToString()) ? "" : tabMember_New.Rows[i]["MemberName"].ToString().Replace("'", "''");
                        contacts.idType = (int)CallType.CallTypePRC;//成员ID类型
                        contacts.role = Convert.ToInt32(tabMember_New.Rows[i]["MemberType"]);//成员角色
                        int nRaldafenValue;//是否是统一地址
                        // RadioType 0 maps to MemberRadioTypePrefessional, and any nonzero
                        // RadioType maps to MemberRadioTypeCommercial.
                        if (Convert.ToInt32(tabMember_New.Rows[i]["RadioType"]) != 0)//非统一地址
                        {
                            nRaldafenValue = (int)MemberRadioType.MemberRadioTypeCommercial;
                        }
                        else
                        {
                            nRaldafenValue = (int)MemberRadioType.MemberRadioTypePrefessional;//统一地址
                        }

                        contacts.isRaldafen = nRaldafenValue;
                        contacts.note = "";
                        u4sql += string.Format("insert into tabContacts(id, name, idType, role, isRaldafen, note) values('{0}','{1}','{2}','{3}','{4}','{5}');",
                           contacts.id, contacts.name, contacts.idType, contacts.role, contacts.isRaldafen, contacts.note) + System.Environment.NewLine;


                        // A null Dispatcher column is treated as not a dispatcher. Only the value
                        // 1 adds the row.
                        if (!tabMember_New.Rows[i].IsNull("Dispatcher") && Convert.ToInt32(tabMember_New.Rows[i]["Dispatcher"]) == 1)
                        {
                            u4sql += string.Format("INSERT INTO tabDispatcherCenter(ContractID)values('{0}');", tabMember_New.Rows[i]["RadioNo"].ToString());

                        }

                    }
                }
            }
            catch (Exception ex)
            {
                errorMsg = "convertMemberContacts Error:" + ex.Message;
                return false;
            }
            return true;
        }
        /// <summary>
        /// 写表tabRadioGroup
        /// </summary>
        public bool convertGroupMembers(string ppsDB, ref string u4sql, ref string errorMsg)
        {
            // Writes one tabRadioGroup row per group-membership row, translating both PPS IDs
            // through the group and member maps.
            try
            {
                SQLiteDataBase ppsDb = new SQLiteDataBase(ppsDB);
                string cmdGroupMembers = string.Format(@"select GroupID, MemberID from tabGroupMembers_New;");
                DataTable tabGroupMembers = ppsDb.ExcDataTable(cmdGroupMembers, "");
                if (null != tabGroupMembers && tabGroupMembers.Rows.Count > 0)
                {
                    for (int i = 0; i < tabGroupMembers.Rows.Count; i++)
                    {
                        string strGroupID = tabGroupMembers.Rows[i]["GroupID"].ToString();
                        string strMemberID = tabGroupMembers.Rows[i]["MemberID"].ToString();
                        int nGroupIndex = 0;
                        int nMemberIndex = 0;
                        // The first group or member missing from its map stops the method and
                        // returns false without setting errorMsg. Rows already appended stay in
                        // u4sql.
                        if (this.m_groupMap.ContainsKey(strGroupID))
                        {
                            nGroupIndex = this.m_groupMap[strGroupID];
                        }
                        else
                        {
                            return false;
                        }
                        if (this.m_memberMap.ContainsKey(strMemberID))
                        {
                            nMemberIndex = this.m_memberMap[strMemberID];
                        }
                        else
                        {
                            return false;
                        }
                        // The group's mapped index and the member's mapped index are written as
                        // GroupId and PrivateId.
                        u4sql += string.Format("insert into tabRadioGroup(GroupId, PrivateId) values('{0}','{1}');", nGroupIndex, nMemberIndex) + System.Environment.NewLine;
                    }
                }
            }
            catch (Exception ex)
            {
                errorMsg = "convertGroupMembers Error:" + ex.Message;
                return false;
            }
            return true;
        }
        #endregion
    }
}
