/*
 * Turns zone and single conventional channel data from a PPS SQLite file into U4 SQL statements,
 * appending text to a ref string instead of executing anything. convertZoneAndReceivingMode writes
 * the current-zone update, one zone row per PPS zone, and receiving-mode rows for that zone's
 * active knobs. convertSingleCH loads every lookup table once. For each knob row it then runs six
 * converters in a fixed order, appending each one's output and stopping at the first failure.
 * convertChannel builds the channel rows, translating PPS keys through the shared maps
 * m_channelMap, m_ZoneMap and m_groupMap, which must already hold the channel, zone and group
 * entries.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;

using ValnoLia.U3.SQLite;
using PelsaVan;
using PelsaVan.ZoneData;
using PelsaVan.Config;
using PelsaVan.Business;


namespace PelsaVan.Programming.version
{
    /// <summary>
    /// 01.25类，用于处理01.25.XX到04.00.00.XX的PPS、GP330 PROD1、GP380 PROD1、GP360 Prod3、GP338 Prod2的转换
    /// </summary>
    public partial class PPSU4ParamConverter_01P25 : PPSU4ParamConverterBase
    {
        #region tabconvert特殊设置表格转变处理(A)

        /// <summary>
        /// 转换zone和receivingmode两个表
        /// </summary>
        /// <param name="ppsDB">pps数据文件</param>
        /// <param name="u4sql">返回的对应的更新SQL语句</param>
        /// <param name="errorMsg">返回的错误信息</param>
        /// <returns>成功或者失败</returns>
        private bool convertZoneAndReceivingMode(string ppsDB, ref string u4sql, ref string errorMsg)
        {
            // Both the repository and the raw SQLite wrapper are opened on the same PPS file; the
            // finally block clears both references whether conversion succeeds or fails.
            U4PPSDataRepository v_u4RepositoryObj = null;
            SQLiteDataBase ppsSqlite = null;
            string sql;
            string channelName;

            try
            {
                DataTable tabZone;

                v_u4RepositoryObj = new U4PPSDataRepository(ppsDB);

                ppsSqlite = new SQLiteDataBase(ppsDB);
                sql = string.Format("select ID,ZoneNo,Name,Note from tabZone_New;");
                tabZone = ppsSqlite.ExcDataTable(sql, "");

                // Receiving modes for every zone are loaded once here and filtered per zone inside
                // the loop, so the file is not queried again for each zone.
                List<ReceivingMode> ReceivingModeLst = v_u4RepositoryObj.GetAllZoneRecevingModeLst();

                // A null or empty zone table appends nothing, not even the current-zone update,
                // and the method still returns true.
                if (null != tabZone && tabZone.Rows.Count > 0)
                {
                    // The current zone becomes the smallest ZoneNo, e.g. zones 3, 5 and 7 give
                    // CurrentZoneID '3'; this query runs only when zones exist, so Rows[0] is
                    // present.
                    sql = string.Format("select Min(ZoneNo) as minZoneNo from tabZone_New;");
                    DataTable dt = ppsSqlite.ExcDataTable(sql, "");
                    u4sql = u4sql + string.Format("update tabCurrentZone set CurrentZoneID ='{0}' ;", dt.Rows[0]["minZoneNo"]) + Environment.NewLine;

                    for (int i = 0; i < tabZone.Rows.Count; i++)
                    {
                        // Collects the knobs whose ZoneId equals this zone's ZoneNo; a zone with
                        // no knobs yields an empty list.
                        List<ReceivingMode> maReceivingModel1 = ReceivingModeLst.FindAll(delegate(ReceivingMode var)
                        {
                            return var.ZoneId == Convert.ToInt32(tabZone.Rows[i]["ZoneNo"]);
                        });

                        // The value ends up in the ModifyByDevice column: 1 when no knob of the
                        // zone has a nonzero CurrentMode (including a zone with no knobs),
                        // otherwise 0.
                        int resRoam = 1;
                        if (null == maReceivingModel1 || !maReceivingModel1.Exists(delegate(ReceivingMode var)
                        {
                            return var.CurrentMode != 0;
                        }))
                        {
                            resRoam = 1;
                        }
                        else
                        {
                            resRoam = 0;
                        }

                        // A null or empty Name becomes an empty string; single quotes are doubled
                        // so the name can sit inside a quoted SQL literal.
                        channelName = string.IsNullOrEmpty(tabZone.Rows[i]["Name"].ToString()) ? "" : tabZone.Rows[i]["Name"].ToString().Replace("'", "''");
                        // The U4 zone ID reuses the PPS ZoneNo unchanged, and priorityToneID is
                        // always written as 0.
                        u4sql = u4sql + string.Format("insert into tabZone(ID, Name, ModifyByDevice, priorityToneID) values('{0}','{1}','{2}','{3}');", tabZone.Rows[i]["ZoneNo"], channelName, resRoam, 0) + Environment.NewLine;

                        // Knob rows are written only when the zone has exactly 16 receiving modes;
                        // with any other count the zone row stays but its receiving modes and
                        // announcements are skipped.
                        if (null != maReceivingModel1 && maReceivingModel1.Count == 16)
                        {
                            foreach (ReceivingMode model in maReceivingModel1)
                            {
                                // Knobs with CurrentMode 0 or below produce no receiving-mode or
                                // announcement row.
                                if (model.CurrentMode > 0)
                                {
                                    // Combines zone and knob into one setting ID, e.g. zone 3 knob
                                    // 12 gives 312; it stays distinct per knob only while
                                    // KnobIndex is below 100.
                                    int knobModId = Convert.ToInt32(tabZone.Rows[i]["ZoneNo"]) * 100 + model.KnobIndex;

                                    channelName = string.IsNullOrEmpty(model.ChannelName) ? "" : model.ChannelName.Replace("'", "''");

                                    int cm = model.CurrentMode;
                                    // Remaps the PPS mode value: 65 becomes 1, 33 becomes 32, 36
                                    // and 68 become 4, 48 becomes 64, and any other value passes
                                    // through unchanged.
                                    switch (model.CurrentMode)
                                    {
                                        case 65:
                                            cm = 1;
                                            break;
                                        case 33:
                                            cm = 32;
                                            break;
                                        case 36:
                                        case 68:
                                            cm = 4;
                                            break;
                                        case 48:
                                            cm = 64;
                                            break;
                                        default:

                                            break;
                                    }

                                    // The mapped mode fills both SupportedMode and CurrentMode;
                                    // DualCHScanSettingID is 0, and CreateFlag and the three
                                    // request flags are 1.
                                    u4sql = u4sql + string.Format("insert into tabReceivingMode(ZoneID,knobID,SupportedMode,CurrentMode,DualCHScanSettingID,MultiCHScanSettingID,FreeScanSettingID,CreateFlag,Name,CtCdRequest,ColorCodeRequest,NACRequest) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}');"
                                        , tabZone.Rows[i]["ZoneNo"], //新的ZoneID
                                        model.KnobIndex,
                                        cm,
                                        cm,
                                        0,
                                        knobModId,  //多信道扫描
                                        knobModId,  //多扫描
                                        1,
                                        channelName,
                                        1, 1, 1) + Environment.NewLine;

                                    // Only on G4 radios, one announcement row per active knob;
                                    // AlertToneID is left-padded to three digits, e.g. 7 gives
                                    // G4-ChVoice-007.dat.
                                    if (InitSet.Instance.CurrentRadioType == RadioType.G4)
                                    {
                                        string fileName = string.Format("G4-ChVoice-{0}.dat", model.AlertToneID.ToString().PadLeft(3, '0'));
                                        u4sql = u4sql + string.Format("insert into tabChannelAnnouncement(ZoneID, ChannelID, FileName) values('{0}','{1}','{2}');", tabZone.Rows[i]["ZoneNo"], model.KnobIndex, fileName) + Environment.NewLine;
                                    }
                                }
                            }
                        }


                    }

                }
            }
            catch (Exception ex)
            {
                // Any exception ends the conversion with false; statements appended before the
                // failure remain in u4sql.
                errorMsg = "convertZoneAndReceivingMode Error:" + ex.Message;
                return false;
            }
            finally
            {
                if (null != v_u4RepositoryObj)
                    v_u4RepositoryObj = null;

                if (null != ppsSqlite)
                    ppsSqlite = null;
            }

            // Also reached when there were no zones, in which case u4sql is unchanged.
            return true;
        }
        /// <summary>
        /// 转换SingleConvCHKnob表
        /// </summary>
        /// <param name="ppsDB">pps数据文件</param>
        /// <param name="u4sql">返回的对应的更新SQL语句</param>
        /// <param name="errorMsg">返回的错误信息</param>
        /// <returns>成功或者失败</returns>
        private bool convertSingleCH(string ppsDB, ref string u4sql, ref string errorMsg)
        {
            // Exceptions from this method and from every converter it calls, such as failed
            // Convert.ToInt32 on a null column in convertChannel, end up in the catch below.
            try
            {
                // Every lookup table is read once before the loop so the per-channel converters
                // filter in memory with DataTable.Select instead of querying per channel.
                SQLiteDataBase ppsSqlite = new SQLiteDataBase(ppsDB);

                //singleConvCHKnob
                string sql = string.Format("select * from tabSingleConvCHKnob;");
                DataTable tabSingleConvCHKnob = ppsSqlite.ExcDataTable(sql, "");

                //convFreqList
                sql = string.Format("select * from tabConvFreqList;");
                DataTable tabConvFreqList = ppsSqlite.ExcDataTable(sql, "");

                //ReceivingMode
                sql = "";
                // G4 radios read their receiving modes from tabReceivingMode_NewG4, others from
                // tabReceivingMode_New; convertChannel takes channel names and current modes from
                // this table.
                if (InitSet.Instance.CurrentRadioType == RadioType.G4)
                {
                    sql = string.Format("select * from tabReceivingMode_NewG4;");
                }
                else
                {
                    sql = string.Format("select * from tabReceivingMode_New;");
                }
                DataTable tabReceivingMode = ppsSqlite.ExcDataTable(sql, "");

                //protocoltype
                sql = string.Format("select * from tabProtocolSetting;");
                DataTable tabProtocolSetting = ppsSqlite.ExcDataTable(sql, "");

                //channelgroup
                sql = string.Format("select * from tabChannelGroup;");
                DataTable tabChg = ppsSqlite.ExcDataTable(sql, "");

                //GroupMembers
                sql = string.Format("select * from tabGroupMembers_New;");   //433及350多群组多联系人用到。
                DataTable tabGroupMembers = ppsSqlite.ExcDataTable(sql, "");

                //GroupAddress
                sql = string.Format("select * from tabGroupAddress");
                DataTable tabGroupAddress = ppsSqlite.ExcDataTable(sql, "");

                //MemberAddress
                sql = string.Format("select * from tabMemberAddress");
                DataTable tabMemberAddress = ppsSqlite.ExcDataTable(sql, "");

                sql = string.Format("select * from tabTwoToneSignaling;");
                DataTable tabTwoToneSignaling = ppsSqlite.ExcDataTable(sql, "");

                sql = string.Format("select * from tabFiveToneSignaling;");
                DataTable tabFiveToneSignaling = ppsSqlite.ExcDataTable(sql, "");

                sql = string.Format("select * from tabFiveToneFreqSets;");
                DataTable tabFiveToneFreqSets = ppsSqlite.ExcDataTable(sql, "");

                sql = string.Format("select * from tabFiveToneRepeaterSetting;");
                DataTable tabFiveToneRepSets = ppsSqlite.ExcDataTable(sql, "");

                sql = string.Format("select * from tabMDCUDCSignaling;");
                DataTable tabMdcUdcSignaling = ppsSqlite.ExcDataTable(sql, "");

                sql = string.Format("select * from tabMDCRepeaterSetting;");
                DataTable tabMdcRepSets = ppsSqlite.ExcDataTable(sql, "");

                sql = string.Format("select * from tabDMRSignaling;");
                DataTable tabDmrSig = ppsSqlite.ExcDataTable(sql, "");

                sql = string.Format("select * from tabDMRRepeaterSetting;");
                DataTable tabDmrRepSets = ppsSqlite.ExcDataTable(sql, "");

                sql = string.Format("select * from tabP25Signaling;");
                DataTable tabP25Sig = ppsSqlite.ExcDataTable(sql, "");

                sql = string.Format("select * from tabGroup_New;");   //433及350多群组多联系人用到。
                DataTable tabGroup = ppsSqlite.ExcDataTable(sql, "");

                // The two P25 subgroup tables are only consulted by convertChannel for channels
                // whose protocol type is 8.
                sql = "SELECT ChannelID,GroupID,Enable2TSubGroup FROM tabP25TSubGroupEnable";
                DataTable tabP25TSubGroupEnable = ppsSqlite.ExcDataTable(sql, "");

                string strGetTableStruc = "SELECT ChannelID,GroupID,SubGroupID,SeqNo FROM tabP25TChannelSubGroup";
                DataTable tabP25TChannelSubGroup = ppsSqlite.ExcDataTable(strGetTableStruc, "");
                
                // With no knob rows nothing is appended and the method returns true.
                if (null != tabSingleConvCHKnob && tabSingleConvCHKnob.Rows.Count>0)
                {
                    for (int i = 0; i < tabSingleConvCHKnob.Rows.Count; i++)
                    {
                        // temp is cleared before each converter so each one's output is appended
                        // to u4sql exactly once.
                        string temp = "";

                        // The zone channel list comes first; any converter returning false aborts
                        // the whole run, keeping what earlier channels and earlier steps of this
                        // channel appended.
                        if (!convertZoneChannelList(tabSingleConvCHKnob.Rows[i], ref temp, ref errorMsg))
                            return false;
                        u4sql = u4sql + temp;

                        temp = "";
                        // Channel rows come next; this call fails when the channel, frequency,
                        // receiving mode, zone or protocol setting cannot be resolved.
                        if (!convertChannel(tabConvFreqList, tabProtocolSetting, tabReceivingMode, tabSingleConvCHKnob.Rows[i], tabP25TSubGroupEnable, tabP25TChannelSubGroup, ref temp, ref errorMsg))
                            return false;
                        u4sql = u4sql + temp;

                        temp = "";
                        // Receive group and receive signalling lists for this channel, built from
                        // the channel group and protocol tables.
                        if (!convertRecvGroupAndRecvSaList(tabChannG: tabChg, tabProtocolSetting: tabProtocolSetting, singleConvCHKnobRow: tabSingleConvCHKnob.Rows[i], u4Sql: ref temp, errorMsg: ref errorMsg))
                            return false;
                        u4sql = u4sql + temp;

                        temp = "";
                        // Signalling rows, chosen from the two-tone, five-tone, MDC, DMR and P25
                        // tables according to the channel's protocol setting.
                        if (!convertSignaling(tabProtocolSetting, tabTwoToneSignaling, tabFiveToneSignaling, tabFiveToneFreqSets, tabFiveToneRepSets, tabMdcUdcSignaling, tabMdcRepSets,
                            tabDmrSig, tabDmrRepSets, tabP25Sig, tabSingleConvCHKnob.Rows[i], ref temp, ref errorMsg))
                            return false;
                        u4sql = u4sql + temp;
                        //生成tabContactOfChan表
                        temp = "";
                        // Produces the tabContactOfChan rows for this channel from its group,
                        // member and address tables.
                        if (!convertContactOfChan(tabChannelGroup: tabChg, tabGroupMembers: tabGroupMembers, tabGroupAddress: tabGroupAddress
                            , tabMemberAddress: tabMemberAddress, tabProtocolSetting: tabProtocolSetting, SingleConvCHKnobRow: tabSingleConvCHKnob.Rows[i], u4Sql: ref temp, errorMsg: ref errorMsg))
                        {
                            return false;
                        }

                        u4sql = u4sql + temp;

                        temp = "";
                        // Last step: receive behaviour per contact, using the channel groups and
                        // tabGroup_New.
                        if (!convertRecvBehaviorByContactID(gLst: tabChg, singleConvCHKnobRow: tabSingleConvCHKnob.Rows[i], tabGroup: tabGroup, protocolSetting: tabProtocolSetting, u4Sql: ref temp, errorMsg: ref errorMsg))
                            return false;

                        u4sql = u4sql + temp;
                    }
                }
            }
            catch (Exception ex)
            {
                // The message names this method followed by the exception text; errorMsg from a
                // converter that returned false is not overwritten.
                errorMsg = "convertSingleCH Error:" + ex.Message;
                return false;
            }

            return true;
        }
        /// <summary>
        /// 转换pps singleConvCHKnob 表到tabChannel表
        /// </summary>
        /// <param name="tabConvFreqList">pps convFreqList表</param>
        /// <param name="tabProtocolSetting">pps protocolSetting表</param>
        /// <param name="tabReceivingMode">pps receivingMode表</param>
        /// <param name="singleConvCHKnob">pps 此信道对应的singleConvCHKnob表的行</param>
        /// <param name="u4Sql">返回的U4对应的sql语句</param>
        /// <param name="errorMsg">返回的错误信息</param>
        /// <returns></returns>
        protected virtual bool convertChannel(DataTable tabConvFreqList, DataTable tabProtocolSetting, DataTable tabReceivingMode
            , DataRow singleConvCHKnob,DataTable tabP25TSubGroupEnable,DataTable tabP25TChannelSubGroup, ref string u4Sql, ref string errorMsg)
        {
            // channelInfo supplies the tabChannel row and channelAdvInfo the tabChannelAdvInfo
            // row; both use the mapped U4 channel ID.
            SChannel channelInfo = new SChannel();
            SChannelAdvInfo channelAdvInfo = new SChannelAdvInfo();

            // The PPS ChannelID string must have an entry in m_channelMap; its value is the
            // integer ID used in every row written below.
            string chanID = singleConvCHKnob["ChannelID"].ToString();
            int intChanID = 0;

            if (m_channelMap.ContainsKey(chanID))
            {
                intChanID = m_channelMap[chanID];
            }
            else
            {
                errorMsg = "Can not find ChannelID in ChannelMap";
                return false;
            }

            string strConvFreqID = singleConvCHKnob["ConvFreqID"].ToString();
            // The knob's ConvFreqID is matched against FreqID; only the first matching row is used
            // for frequencies, bandwidths and transmit mode.
            DataRow[] convFreq = tabConvFreqList.Select(string.Format("FreqID='{0}'", strConvFreqID));
            if (null == convFreq || convFreq.Length <= 0)
            {
                errorMsg = "Can not find FreqID in tabConvFreqList";
                return false;
            }

            string oldZoneID = singleConvCHKnob["ZoneID"].ToString();
            string oldKnobIndex = singleConvCHKnob["KnobIndex"].ToString();
            // The receiving-mode rows for the knob's old zone and knob index supply the channel
            // name and the CurrentMode values read further down.
            DataRow[] reP25CMode = tabReceivingMode.Select(string.Format("ZoneID='{0}' and KnobIndex='{1}'", oldZoneID, oldKnobIndex));
            if (null == reP25CMode || reP25CMode.Length <= 0)
            {
                errorMsg = "Can not find ChannelName in tabReceivingMode";
                return false;
            }

            // A zone missing from m_ZoneMap returns false without assigning errorMsg; the mapped
            // zone is used only for the voice-record row.
            if (!m_ZoneMap.ContainsKey(oldZoneID))
            {
                return false;
            }
            int newZoneID = m_ZoneMap[oldZoneID];

            int protocolType = -1;
            string strProtocolSettingID = singleConvCHKnob["ProtocolSettingID"].ToString();
            DataRow[] _protocolSetting;
            //如果pps中没有设置协议
            if (strProtocolSettingID == "0000000000000000")
            {
                protocolType = 0;
            }
            else
            {
                // Otherwise the protocol type is read from the matching tabProtocolSetting row; an
                // empty table or no match fails the channel.
                _protocolSetting = tabProtocolSetting.Rows.Count > 0 ? tabProtocolSetting.Select(string.Format("ID='{0}'", strProtocolSettingID)) : null;
                if (null == _protocolSetting || _protocolSetting.Length <= 0)
                {
                    errorMsg = "Can not find ProtocolID in tabProtocolSetting";
                    return false;
                }

                protocolType = Convert.ToInt32(_protocolSetting[0]["ProtocolType"]);
            }

            channelInfo.ID = intChanID;
            // The name comes from the first receiving-mode row, with single quotes doubled for the
            // SQL literal.
            channelInfo.Name = string.IsNullOrEmpty(reP25CMode[0]["ChannelName"].ToString()) ? "" : reP25CMode[0]["ChannelName"].ToString().Replace("'", "''");

            // G4 radios always get 0; other radios get 1 only when the frequency row's
            // TransmitMode is 0.
            if (InitSet.Instance.CurrentRadioType == RadioType.G4)
            {
                channelInfo.IsSupportRepeater = 0;
            }
            else
            {
                channelInfo.IsSupportRepeater = Convert.ToInt32(convFreq[0]["TransmitMode"]) == 0 ? 1 : 0;
            }

            // Frequencies and bandwidths are copied as integers; a null column throws here and
            // surfaces as convertSingleCH's error.
            channelInfo.RxFrequency = Convert.ToInt32(convFreq[0]["RxFreq"]);
            channelInfo.TxFrequency = Convert.ToInt32(convFreq[0]["TxFreq"]);
            channelInfo.RxChanBandWidth = Convert.ToInt32(convFreq[0]["RxBandWidth"]);
            channelInfo.TxChanBandWidth = Convert.ToInt32(convFreq[0]["TxBandWidth"]);

            channelAdvInfo.ID = intChanID;
            //U4不支持QT静噪，因此只能手动的赋值
            channelAdvInfo.ChannelType = 0;
            // These advanced settings have fixed values rather than values taken from the PPS row.
            channelAdvInfo.AutoMute = 1;
            channelAdvInfo.SideTone = 0;
            channelAdvInfo.AudioSquelchType = 1;
            
            // The base class splits the single PPS AudioSquelch value into carrier and SINAD
            // squelch settings, written straight into the two out fields.
            base.GetSquelchValue(Convert.ToInt32(singleConvCHKnob["AudioSquelch"]), out channelAdvInfo.CarrierSquelchSetting, out channelAdvInfo.SINADSquelchSetting);
            channelAdvInfo.Emphasis = Convert.ToInt32(singleConvCHKnob["Emphasis"]);
            channelAdvInfo.Compander = Convert.ToInt32(singleConvCHKnob["Compander"]);
            channelAdvInfo.MsgRetries = 2;
            channelAdvInfo.RFActivityTimeout = 500;
            channelAdvInfo.UniLongDataEnable = 0;
            int channelModeType = 0;
            int resRoam = 0;

            // Walks every matching receiving-mode row; a row with CurrentMode 1 sets 0 and a row
            // with 33 sets 1, the last such row wins, and other values leave the previous choice.
            foreach (DataRow var in reP25CMode)
            {
                resRoam = Convert.ToInt32(var["CurrentMode"].ToString());
                if (resRoam == 1)
                {
                    channelModeType = 0;
                }
                else if (resRoam == 33)
                {
                    channelModeType = 1;
                }
            }
            // Protocol types 0, 1, 2, 5 and 7 take the squelch logic from the receiving mode;
            // types 4 and 8 are forced to 0; other types are not assigned here.
            if (protocolType == 0
                || protocolType == 1
                || protocolType == 2
                || protocolType == 5
                || protocolType == 7)
            { channelAdvInfo.SignallingSquelchLogic = channelModeType; }
            else if (protocolType == 8 || protocolType == 4)//PPS项目中，对DTMF，PPC TBIT记忆FQT/DTMF静噪的类型与此类型相反。
            {
                channelAdvInfo.SignallingSquelchLogic = 0;
            }
            // Only protocol type 8 reads SquelchOption from the row, and anything other than 0 or
            // 1 becomes 0, e.g. 2 becomes 0; other protocols write 0.
            if (protocolType == 8)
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

            // The default group is translated through m_groupMap; an unmapped group gives
            // DefaultCallID 0.
            string strDefalutGroup = singleConvCHKnob["DefaultGroupID"].ToString();
            if (!m_groupMap.ContainsKey(strDefalutGroup))
            {
                channelAdvInfo.DefaultCallID = 0;
            }
            else
            {
                channelAdvInfo.DefaultCallID = m_groupMap[strDefalutGroup];
            }

            channelAdvInfo.ATGID = 0;
            // The transmit-side signalling fields are filled from the receive-side PPS columns,
            // with both status flags fixed at 1.
            channelAdvInfo.TaTxSaType = Convert.ToInt32(singleConvCHKnob["RxSaType"]);//RxSaType与TxSaType
            channelAdvInfo.TaTxCtFreq = Convert.ToInt32(singleConvCHKnob["RxCTFreq"]);
            channelAdvInfo.TaTxCtSte = 1;
            channelAdvInfo.TaTxCdCodeWord = Convert.ToInt32(singleConvCHKnob["RxCDCodeWord"]);
            channelAdvInfo.TaTxCdSte = 1;
            channelAdvInfo.TaTxCdModSense = Convert.ToInt32(singleConvCHKnob["RxCDModSense"]);

            // Picks the receiver-off duration by protocol type; type 1 depends on the two-tone
            // frequency set, and unlisted types fall to the default of 100.
            switch (protocolType)
            {
                case 0:
                    channelAdvInfo.PowerSavingRxOffDur = 100;
                    break;
                case 1:
                    string sqlTableName = string.Format("select * from tabTwoToneSignaling where ID='{0}';", strProtocolSettingID);
                    // Queries the class's m_ppsDb rather than the tables passed in; if there is no
                    // row, or FreqSetID is outside 1 to 6, this switch leaves the duration
                    // unassigned.
                    DataTable tabTwoTone = this.m_ppsDb.ExcDataTable(sqlTableName, "");
                    if (null != tabTwoTone)
                    {
                        DataRow[] rows = tabTwoTone.Select(string.Format("ID='{0}'", strProtocolSettingID));
                        if (null != rows && rows.Length > 0)
                        {
                            int freqType = Convert.ToInt32(rows[0]["FreqSetID"]);
                            switch (freqType)
                            {
                                case 1:
                                    channelAdvInfo.PowerSavingRxOffDur = 600;
                                    break;
                                case 2:
                                    channelAdvInfo.PowerSavingRxOffDur = 600;
                                    break;
                                case 3:
                                    channelAdvInfo.PowerSavingRxOffDur = 1600;
                                    break;
                                case 4:
                                    channelAdvInfo.PowerSavingRxOffDur = 350;
                                    break;

                                case 5:
                                    channelAdvInfo.PowerSavingRxOffDur = 1600;
                                    break;

                                case 6:
                                    channelAdvInfo.PowerSavingRxOffDur = 0;
                                    break;
                            }
                        }
                    }
                    break;
                case 2:
                    channelAdvInfo.PowerSavingRxOffDur = 0;
                    break;

                case 5://MDC 五音信令时功能
                    channelAdvInfo.PowerSavingRxOffDur = 100;
                    break;
                case 7://MDC & P-BIT 组合信令时功能
                    channelAdvInfo.PowerSavingRxOffDur = 100;
                    break;
                case 4:
                    channelAdvInfo.PowerSavingRxOffDur = 0;
                    break;
                case 8:
                    channelAdvInfo.PowerSavingRxOffDur = 0;
                    break;
                case 9:
                    channelAdvInfo.PowerSavingRxOffDur = 0;
                    break;
                default:
                    channelAdvInfo.PowerSavingRxOffDur = 100;
                    break;
            }

            // The tabChannel row, with the quoted name and integer frequencies and bandwidths.
            u4Sql = u4Sql + string.Format("insert into tabChannel(ID,Name,isSupportRepeater,RXFrequency,TXFrequency,RxChanBandWidth,TxChanBandWidth) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');"
            , channelInfo.ID
            , channelInfo.Name
            , channelInfo.IsSupportRepeater
            , channelInfo.RxFrequency
            , channelInfo.TxFrequency
            , channelInfo.RxChanBandWidth
            , channelInfo.TxChanBandWidth)
            + Environment.NewLine;

            // The tabChannelAdvInfo row; its 25 values are written in the same order as the column
            // list.
            u4Sql = u4Sql + string.Format("insert into tabChannelAdvInfo(ID,ChannelType,SignallingSquechLogic,AutoMute,SideTone,AudioSquelchType,CarrierSquelchSetting,SINADSquelchSetting,Emphasis,Compander,MsgRetries,RFActivityTimeout,UniLongDataEnable,ColorCode,NAC,DefaultCallID,ATGID,TaTxSaType,\r\n                                   TaTxCtFreq,TaTxCtSte,TaTxCdCodeWord,TaTxCdSte,TaTxCdModSense,SquelchOption,PowerSavingRxOffDur) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}','{13}','{14}','{15}','{16}','{17}','{18}','{19}','{20}','{21}','{22}','{23}','{24}');"
            , channelAdvInfo.ID
            , channelAdvInfo.ChannelType
            , channelAdvInfo.SignallingSquelchLogic
            , channelAdvInfo.AutoMute
            , channelAdvInfo.SideTone
            , channelAdvInfo.AudioSquelchType
            , channelAdvInfo.CarrierSquelchSetting
            , channelAdvInfo.SINADSquelchSetting
            , channelAdvInfo.Emphasis
            , channelAdvInfo.Compander
            , channelAdvInfo.MsgRetries
            , channelAdvInfo.RFActivityTimeout
            , channelAdvInfo.UniLongDataEnable
            , channelAdvInfo.ColorCode
            , channelAdvInfo.NAC
            , channelAdvInfo.DefaultCallID
            , channelAdvInfo.ATGID
            , channelAdvInfo.TaTxSaType
            , channelAdvInfo.TaTxCtFreq
            , channelAdvInfo.TaTxCtSte
            , channelAdvInfo.TaTxCdCodeWord
            , channelAdvInfo.TaTxCdSte
            , channelAdvInfo.TaTxCdModSense
            , channelAdvInfo.SquelchOption
            , channelAdvInfo.PowerSavingRxOffDur)
            + Environment.NewLine;


            // tabFunctionOnOffOfChan is written with 13 positional values and no column list, so
            // the order must match the table's column order; G4 and other radios fill different
            // positions.
            if (InitSet.Instance.CurrentRadioType == RadioType.G4)
            {
                // On G4, push-to-listen above 0 forces voice buffering to 0, e.g. PushToListen 1
                // gives 0 whatever VoiceBuffering holds; the last value is the channel mode type
                // found above.
                int pushToListen = Convert.ToInt32(singleConvCHKnob["PushToListen"].ToString());
                int voiceBuffering = pushToListen > 0 ? 0 : Convert.ToInt32(singleConvCHKnob["VoiceBuffering"].ToString());
                u4Sql = u4Sql + string.Format("insert into tabFunctionOnOffOfChan values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}');"
               , intChanID
               , 0
               , 0
               , 0
               , 0
               , 0
               , 0
               , singleConvCHKnob["TransmitMode"]
               , singleConvCHKnob["Privacy"]
               , pushToListen
               , 0
               , voiceBuffering
               , channelModeType)
               + Environment.NewLine;
            }
            else
            {
                //PTT时使用singleConvCHKnob表稍有不同
                u4Sql = u4Sql + string.Format("insert into tabFunctionOnOffOfChan values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}', '{12}');"
                , intChanID
                , 0
                , 0
                , 0
                , singleConvCHKnob["Encryption"]
                , 0
                , 0
                , convFreq[0]["TransmitMode"]
                , singleConvCHKnob["Privacy"]
                , singleConvCHKnob["PushToListen"]
                , 0
                , 0
                , 0
                )
                + Environment.NewLine;
            }

            // The PPS power level is turned into a setting ID; the voice-call, R&R and reset-mode
            // set IDs all reuse the channel ID, so the setting rows written below share that ID.
            int txPowerSettingID = this.GetTxPowerSettingID(Convert.ToInt32(singleConvCHKnob["TxPowerLevel"]));
            u4Sql = u4Sql + string.Format("insert into tabFunctionParamOfChan(ChannelID,VoiceCallSetID,TxPowerSettingID,rAndRSetID,RFPreformanceId,ResetModeSetID) values('{0}','{1}','{2}','{3}','{4}','{5}');"
                , intChanID
                , intChanID
                , txPowerSettingID
                , intChanID
                , 1
                , intChanID
                )
                + Environment.NewLine;


            //呼叫设置
            if (InitSet.Instance.CurrentRadioType == RadioType.G4)
            {
                // On G4 every protocol type gets the same voice-call row with default call, hang
                // time and penalty time all 0.
                switch (protocolType)
                {
                    case 1:
                    case 2:
                    case 5:

                        u4Sql = u4Sql + string.Format("insert into tabVoiceCallSettings(ID,DefaultCallID,HangTimeout,PenaltyTime) values('{0}','{1}','{2}','{3}');"
                        , intChanID
                        , 0
                        , 0
                        , 0)
                        + Environment.NewLine;
                        break;
                    default:
                        u4Sql = u4Sql + string.Format("insert into tabVoiceCallSettings(ID,DefaultCallID,HangTimeout,PenaltyTime) values('{0}','{1}','{2}','{3}');"
                        , intChanID
                        , 0
                        , 0
                        , 0)
                        + Environment.NewLine;
                        break;
                }
            }
            else if (InitSet.Instance.CurrentRadioType == RadioType.U4)
            {
                // U4 radios copy HangTime from the knob row; radio types other than G4 and U4 get
                // no voice-call row.
                u4Sql = u4Sql + string.Format("insert into tabVoiceCallSettings(ID,DefaultCallID,HangTimeout,PenaltyTime) values('{0}','{1}','{2}','{3}');"
                    , intChanID
                    , 0
                    , singleConvCHKnob["HangTime"]
                    , 0)
                    + Environment.NewLine;
            }

            //ResetMode
            u4Sql = u4Sql + string.Format("insert into tabResetModeSetting(ID,ResetModeClass,DelayNTime,EnableCarrierOffTime,CarrierOffDelayTime,EnableTgidStayTime,TgidStayTime) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');"
                , intChanID
                , singleConvCHKnob["ResetMode"]
                , singleConvCHKnob["DelayNTime"]
                , singleConvCHKnob["EnableCarrierOffTime"]
                , singleConvCHKnob["CarrierOffDelayTime"]
                , 0
                , 30)
                + Environment.NewLine;

            //新增R2R插入
            u4Sql = u4Sql + string.Format("insert into tabR2RModeSetting(SettingID,Mode) values('{0}','{1}');"
                , intChanID
                , 0
                ) + Environment.NewLine;


            // The PPS AlertMode is shifted down by one, e.g. 2 becomes mode 1; this statement and
            // the record row add no newline, and their trailing semicolons separate them from the
            // next statement.
            int strATF = Convert.ToInt32(singleConvCHKnob["AlertMode"].ToString()) - 1;//AutoToneFunction
            u4Sql = u4Sql + string.Format("insert into tabAlertModeSetting(id,ch_id,isOn,mode,time,TwoToneAlertType,TwoToneAlertDuration,FiveToneMdcAlertDuration,DigitalAlertDuration,DependOn) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}');"
                , intChanID
                , intChanID
                , 1//1启用0禁用
                , strATF
                , 2
                , 0
                , 2000
                , 2000
                , 2000
                , 0);


            // RecordFlag values above 1 are clamped to 1, e.g. 3 becomes 1; values of 1 or less
            // are kept.
            int recordFlag = Convert.ToInt32(singleConvCHKnob["RecordFlag"].ToString());
            if (recordFlag > 1)
            {
                recordFlag = 1;
            }
            // The record row uses the mapped new zone ID and the knob index parsed as an integer.
            u4Sql = u4Sql + string.Format("insert into tabRecvVoiceCallRecordByChannel(ZoneID,KnobID,AllowRecord) values('{0}','{1}','{2}');"
                , newZoneID
                , Convert.ToInt32(oldKnobIndex)
                , recordFlag);
            //PPS TBIT 下载同时下载分组数据到通讯录
            if (protocolType == 8)
            {
                // For protocol type 8, tabGroup_New is read again from m_ppsDb so subgroup
                // contacts can be added to the channel.
                string strGetTableStruc = string.Format("select * from tabGroup_New;");   //433及350多群组多联系人用到。
                DataTable tabGroup = m_ppsDb.ExcDataTable(strGetTableStruc, "");
                bool isEnable = false;
                // Subgroups are enabled only for an Engineer login, and only when the channel's
                // first tabP25TSubGroupEnable row has Enable2TSubGroup above 0.
                if (InitSet.Instance.LoginUserType == UserType.Engineer)
                {
                    DataRow[] datarows1 = tabP25TSubGroupEnable == null || tabP25TSubGroupEnable.Rows.Count <= 0 ? null : tabP25TSubGroupEnable.Select(string.Format("ChannelID='{0}'", chanID));
                    if (datarows1 != null && datarows1.Count() > 0)
                    {
                        isEnable = Convert.ToInt32(datarows1[0]["Enable2TSubGroup"].ToString()) > 0;
                    }
                }
                //存在子群组，启用子群组属性
                if (null != tabP25TChannelSubGroup && isEnable && tabP25TChannelSubGroup.Rows.Count > 0)
                {
                    // Each subgroup row of this channel forms the key parent_child, e.g. GroupID 5
                    // with SubGroupID 9 gives "5_9", which is mapped to a new group key and then
                    // through m_groupMap to a contact ID.
                    DataRow[] datarows = tabP25TChannelSubGroup.Select(string.Format("ChannelID='{0}'", chanID));
                    foreach (DataRow item in datarows)
                    {
                        // An exception inside one subgroup row is discarded, and the loop moves on
                        // to the next row.
                        try
                        {
                            DataRow[] dataRow1 = tabGroup.Select(string.Format("GroupID='{0}'", item["GroupID"].ToString()));
                            string strParentGroup = item["GroupID"].ToString();                            
                            DataRow[] dataRow2 = tabGroup.Select(string.Format("GroupID='{0}'", item["SubGroupID"].ToString()));
                            string strChildGroup = item["SubGroupID"].ToString();
                            string key = string.Format("{0}_{1}", strParentGroup, strChildGroup);                            
                            // Stays null when the parent_child key is not in the subgroup map.
                            string newV35GroupIDKey = null;
                            if (m_P25CGroupSubGroup_NewGroupID_MapTable.ContainsKey(key))
                            {
                                newV35GroupIDKey = m_P25CGroupSubGroup_NewGroupID_MapTable[key];
                            }
                            if (m_groupMap.ContainsKey(newV35GroupIDKey))
                            {
                                string deleteSql = string.Format("INSERT INTO tabContactOfChan(ChannelID,ContactID,SignalingType)VALUES({0},{1},{2});"
                                    , intChanID, m_groupMap[newV35GroupIDKey], 8);
                                // The exact contact insert is skipped when u4Sql already contains
                                // it, so the same channel and contact pair is written once; the
                                // statement is added after a newline.
                                if (!u4Sql.Contains(deleteSql))
                                {
                                    u4Sql = u4Sql + Environment.NewLine + deleteSql;
                                }
                                //插入联系人列表，SeqNo为0
                                string sqlRecvList = "INSERT INTO tabRecvGroupList(ZoneKnobID,SigType,SigID,GroupAddr,GroupId,SeqNo)VALUES('{0}','{1}','{2}','{3}','{4}','{5}');";
                                // Adds a receive-group row with signalling type 8, the channel ID
                                // as SigID, an empty address and SeqNo 0; unlike the contact row,
                                // it is not checked for duplicates.
                                sqlRecvList = string.Format(sqlRecvList, intChanID, 8, intChanID, String.Empty, m_groupMap[newV35GroupIDKey], 0);
                                u4Sql = u4Sql + Environment.NewLine + sqlRecvList;
                            }
                        }
                        catch (Exception)
                        {
                        }
                    }
                }
            }
            // Reached whenever no lookup failed; subgroup rows that could not be mapped or that
            // threw are skipped without affecting the result.
            return true;
        }
        #endregion
    }
}
