/*
 * Turns a source parameter database into SQL insert and update statements for the target schema.
 * The statements are appended as text to a caller-supplied string and are not executed here.
 * convertZoneAndReceivingMode writes the zones, the current zone and the per-knob receiving modes.
 * convertSingleCH loads every source table once, then for each single conventional channel knob
 * row runs six converters in a fixed order, one of which is convertChannel. Each method reports
 * failure by returning false with a message in errorMsg, and convertChannel relies on
 * m_channelMap, m_ZoneMap, m_groupMap and m_P25CGroupSubGroup_NewGroupID_MapTable already holding
 * the source IDs it looks up.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ValnoLia.U3.SQLite;
using System.Data;
using Ionic.Zip;
using PelsaVan.Business;
using System.Windows.Forms;
using NLog;
using PelsaVan.ZoneData;

namespace PelsaVan.Programming.version
{
    public partial class PPSU4ParamConverter_01P19 : PPSU4ParamConverterBase
    {
        //"p25c_group_subgroup_NewGroupID" = groupid_subgroupid
        protected Dictionary<string, string> m_P25CGroupSubGroup_NewGroupID_MapTable = new Dictionary<string, string>();

        //单频通道
        #region SingleCH
       
        private bool convertZoneAndReceivingMode(string ppsDB, ref string u4sql, ref string errorMsg)
        {
            // Emits the zone rows and their receiving-mode rows. Zones come straight from
            // tabZone_New, while per-knob modes come from the repository as ReceivingMode objects
            // matched to a zone by ZoneID equal to ZoneNo. Statements go into u4sql one per line;
            // an exception returns false with the message prefixed by the method name, and
            // statements appended before the failure stay in u4sql.
            U4PPSDataRepository dRep = null;
            SQLiteDataBase sdbPPS = null;
            string firstChannelName = "Test";
            try
            {
                dRep = new U4PPSDataRepository(ppsDB);
                sdbPPS = new SQLiteDataBase(ppsDB);
                string sqlSingleCH = string.Format("select ID,ZoneNo,Name,Note from tabZone_New;");
                DataTable dtZone = sdbPPS.ExcDataTable(sqlSingleCH, "");
                List<ReceivingMode> rmLst = dRep.GetAllZoneRecevingModeLst();
                // With no zones nothing is appended, not even the current-zone update, and the
                // method still returns true.
                if (dtZone != null && dtZone.Rows.Count > 0)
                {
                    sqlSingleCH = string.Format("select Min(ZoneNo) as minZoneNo from tabZone_New;");
                    DataTable dtminZoneNo = sdbPPS.ExcDataTable(sqlSingleCH, "");
                    // The lowest ZoneNo becomes the current zone; for example zones 3, 1 and 7
                    // give CurrentZoneID '1'. The min query runs only when at least one zone
                    // exists, so Rows[0] is present.
                    u4sql += string.Format("update tabCurrentZone set CurrentZoneID ='{0}' ;", dtminZoneNo.Rows[0]["minZoneNo"]) + System.Environment.NewLine;
                    #region 添加Zone和ReceivingMode
                    for (int i = 0; i < dtZone.Rows.Count; i++)
                    {
                        // Picks every receiving mode of this zone; FindAll gives an empty list,
                        // not null, when none match.
                        List<ReceivingMode> rml = rmLst.FindAll(r => r.ZoneID == Convert.ToInt32(dtZone.Rows[i]["ZoneNo"]));
                        // ModifyByDevice is 0 as soon as any knob of the zone has a nonzero mode,
                        // and 1 only when every mode is 0 or the zone has no modes.
                        int managed = 1;
                        if (rml != null && rml.Exists(r => (r.CurrentMode != 0)))
                        {
                            managed = 0;
                        }
                        else
                        {
                            managed = 1;
                        }
                        // Single quotes are doubled so the name fits inside the quoted SQL
                        // literal, e.g. A'B is written as A''B; an empty name is written as an
                        // empty literal.
                        string zoneName = string.IsNullOrEmpty(dtZone.Rows[i]["Name"].ToString()) ? "" : dtZone.Rows[i]["Name"].ToString().Replace("'", "''");

                        u4sql += string.Format("insert into tabZone(ID, Name, ModifyByDevice, priorityToneID) values('{0}','{1}','{2}','{3}');", dtZone.Rows[i]["ZoneNo"], zoneName, managed, 0) + System.Environment.NewLine;
                        // Receiving-mode rows are written only when the zone has exactly 16 knob
                        // entries; a zone with any other count still gets its tabZone row but no
                        // knob rows.
                        if (rml != null && rml.Count == 16)
                        {
                            foreach (ReceivingMode rm in rml)
                            {
                                // Knobs whose mode is 0 or below are skipped, so they produce no
                                // receiving-mode or announcement row.
                                if (rm.CurrentMode > 0)
                                {
                                    //新的ChannelID
                                    int newch = Convert.ToInt32(dtZone.Rows[i]["ZoneNo"]) * 100 + rm.KnobIndex;

                                    string channelName = string.IsNullOrEmpty(rm.ChannelName) ? "" : rm.ChannelName.Replace("'", "''");
                                    int currentMode = rm.CurrentMode;
                                    // Source mode codes are remapped to target codes: 65 becomes
                                    // 1, 33 becomes 32, 36 and 68 become 4, and 48 becomes 64. Any
                                    // other value passes through unchanged, e.g. 2 stays 2.
                                    switch (rm.CurrentMode)
                                    {
                                        case 65:
                                            currentMode = 1;
                                            break;
                                        case 33:
                                            currentMode = 32;
                                            break;
                                        case 36:
                                        case 68:
                                            currentMode = 4;
                                            break;
                                        case 48:
                                            currentMode = 64;
                                            break;
                                    }

                                    // SupportedMode and CurrentMode both take the remapped mode.
                                    // The multi-channel and free scan settings both point at ID
                                    // ZoneNo*100+KnobIndex, e.g. zone 3 knob 7 gives 307. The
                                    // dual-channel scan ID is 0 and the create and request flags
                                    // are all 1.
                                    u4sql += string.Format("insert into tabReceivingMode(ZoneID,knobID,SupportedMode,CurrentMode,DualCHScanSettingID,MultiCHScanSettingID,FreeScanSettingID,CreateFlag,Name,CtCdRequest,ColorCodeRequest,NACRequest) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}');"
                                                        , dtZone.Rows[i]["ZoneNo"], rm.KnobIndex, currentMode, currentMode, 0, newch, newch, 1, channelName, 1, 1, 1) + System.Environment.NewLine;

                                    // On G4 radios each written knob also gets an announcement
                                    // file named from its AlertToneID padded to three digits, e.g.
                                    // AlertToneID 5 gives G4-ChVoice-005.dat.
                                    if (InitSet.Instance.CurrentRadioType == Config.RadioType.G4)
                                    {
                                        firstChannelName = string.Format("G4-ChVoice-{0}.dat", rm.AlertToneID.ToString().PadLeft(3, '0'));
                                        u4sql += string.Format("insert into tabChannelAnnouncement(ZoneID, ChannelID, FileName) values('{0}','{1}','{2}');", dtZone.Rows[i]["ZoneNo"], rm.KnobIndex, firstChannelName) + System.Environment.NewLine;
                                    }


                                }
                            }
                        }

                    }
                    #endregion
                   
                }


            }
            catch (Exception ex)
            {
                errorMsg = "convertZoneAndReceivingMode Error:" + ex.Message;
                return false;
            }
            finally
            {
                if (dRep != null)
                    dRep = null;
                if (sdbPPS != null)
                    sdbPPS = null;
            }
            return true;

        }

        /// <summary>
        /// Converts every single conventional channel knob into SQL. All lookup tables are read
        /// once before the loop and passed down, so the converters search in-memory DataTables
        /// instead of querying per knob. Per knob, each converter fills its own empty string, which
        /// is appended to u4sql only after that converter succeeds.
        /// </summary>
        private bool convertSingleCH(string ppsDB, ref string u4sql, ref string errorMsg)
        {
            try
            {
                SQLiteDataBase sdbPPS = new SQLiteDataBase(ppsDB);
                string sqlSingleCH = string.Format("select * from tabSingleConvCHKnob;");
                DataTable tabSingleCH = sdbPPS.ExcDataTable(sqlSingleCH, "");
                string sqlConvFreqList = string.Format("select * from tabConvFreqList;");
                DataTable tabConvFreqList = sdbPPS.ExcDataTable(sqlConvFreqList, "");

                string sqlReceivingMode = "";
                // G4 radios read receiving modes from tabReceivingMode_NewG4 and every other radio
                // type from tabReceivingMode_New; the chosen table supplies channel names and
                // modes to convertChannel.
                if (InitSet.Instance.CurrentRadioType == Config.RadioType.G4)
                {
                    sqlReceivingMode = string.Format("select * from tabReceivingMode_NewG4;");
                }
                else
                {
                    sqlReceivingMode = string.Format("select * from tabReceivingMode_New;");
                }
                DataTable tabReceivingMode = sdbPPS.ExcDataTable(sqlReceivingMode, "");

                string sqlProtocolSetting = string.Format("select * from tabProtocolSetting;");
                DataTable tabProtocolSetting = sdbPPS.ExcDataTable(sqlProtocolSetting, "");

                string sqlChannelGroup = string.Format("select * from tabChannelGroup;");
                DataTable tabChannelGroup = sdbPPS.ExcDataTable(sqlChannelGroup, "");

                string sqlChannelGroupMembers = string.Format("select * from tabGroupMembers_New;");
                DataTable tabChannelGroupMembers = sdbPPS.ExcDataTable(sqlChannelGroupMembers, "");

                string sqlGroupAddress = string.Format("select * from tabGroupAddress");
                DataTable tabGroupAddress = sdbPPS.ExcDataTable(sqlGroupAddress, "");

                string sqlMemberAddress = string.Format("select * from tabMemberAddress");
                DataTable tabMemberAddress = sdbPPS.ExcDataTable(sqlMemberAddress, "");

                string sqlTwoToneSignaling = string.Format("select * from tabTwoToneSignaling;");
                DataTable tabTwoToneSignaling = sdbPPS.ExcDataTable(sqlTwoToneSignaling, "");

                string sqlFiveToneSignaling = string.Format("select * from tabFiveToneSignaling;");
                DataTable tabFiveToneSignaling = sdbPPS.ExcDataTable(sqlFiveToneSignaling, "");

                string sqlFiveToneFreqSets = string.Format("select * from tabFiveToneFreqSets;");
                DataTable tabFiveToneFreqSets = sdbPPS.ExcDataTable(sqlFiveToneFreqSets, "");

                string sqlFiveToneRepeaterSetting = string.Format("select * from tabFiveToneRepeaterSetting;");
                DataTable tabFiveToneRepeaterSetting = sdbPPS.ExcDataTable(sqlFiveToneRepeaterSetting, "");

                string sqlMDCUDCSignaling = string.Format("select * from tabMDCUDCSignaling;");
                DataTable tabMDCUDCSignaling = sdbPPS.ExcDataTable(sqlMDCUDCSignaling, "");

                string sqlMDCRepeaterSetting = string.Format("select * from tabMDCRepeaterSetting;");
                DataTable tabMDCRepeaterSetting = sdbPPS.ExcDataTable(sqlMDCRepeaterSetting, "");

                string sqlDMRSignaling = string.Format("select * from tabDMRSignaling;");
                DataTable tabDMRSignaling = sdbPPS.ExcDataTable(sqlDMRSignaling, "");

                string sqlDMRRepeaterSetting = string.Format("select * from tabDMRRepeaterSetting;");
                DataTable tabDMRRepeaterSetting = sdbPPS.ExcDataTable(sqlDMRRepeaterSetting, "");

                string sqlP25Signaling = string.Format("select * from tabP25Signaling;");
                DataTable tabP25Signaling = sdbPPS.ExcDataTable(sqlP25Signaling, "");

                string sqlP25CGroup = string.Format("select * from tabGroup_New;");
                DataTable tabP25CGroup = sdbPPS.ExcDataTable(sqlP25CGroup, "");

                // The 2T sub-group enable table and the channel sub-group table are used only by
                // convertChannel, for the Pager contact step.
                string sqlP25Enable2TEngineerGroup = "SELECT ChannelID,GroupID,Enable2TSubGroup FROM tabP25TSubGroupEnable";
                DataTable tabP25Enable2TEngineerGroup = sdbPPS.ExcDataTable(sqlP25Enable2TEngineerGroup, "");

                string sqlP25TChannelSubGroup = @"SELECT ChannelID,GroupID,SubGroupID,SeqNo FROM tabP25TChannelSubGroup";
                DataTable tabP25TSubGroups = sdbPPS.ExcDataTable(sqlP25TChannelSubGroup, "");

                // An empty or missing knob table yields no statements and a true result.
                if (tabSingleCH != null && tabSingleCH.Rows.Count > 0)
                {
                    for (int i = 0; i < tabSingleCH.Rows.Count; i++)
                    {
                        string strZonesSQL = "";
                        // The six converters run in this order for each knob. The first failure
                        // returns false at once with the callee's errorMsg, leaving earlier knobs'
                        // statements in u4sql and skipping the remaining knobs.
                        if (!convertZoneChannelList(tabSingleCH.Rows[i], ref strZonesSQL, ref errorMsg))
                        {
                            return false;
                        }
                        u4sql += strZonesSQL;
                        string strChannelSQL = "";
                        // convertChannel resolves the knob's IDs through m_channelMap and
                        // m_ZoneMap, so both must already map this knob's ChannelID and ZoneID or
                        // the conversion fails.
                        if (!convertChannel(tabConvFreqList, tabProtocolSetting, tabReceivingMode, tabSingleCH.Rows[i], tabP25Enable2TEngineerGroup, tabP25TSubGroups, ref strChannelSQL, ref errorMsg))
                        {
                            return false;
                        }
                        u4sql += strChannelSQL;
                        string strComGroupsLstSQL = "";
                        if (!convertRecvGroupAndRecvSaList(tabChannelGroup, tabProtocolSetting, tabSingleCH.Rows[i], ref strComGroupsLstSQL, ref errorMsg))
                        {
                            return false;
                        }
                        u4sql += strComGroupsLstSQL;

                        string strSignalingSQL = "";
                        if (!convertSignaling(tabProtocolSetting, tabTwoToneSignaling, tabFiveToneSignaling, tabFiveToneFreqSets, tabFiveToneRepeaterSetting, tabMDCUDCSignaling, tabMDCRepeaterSetting, tabDMRSignaling, tabDMRRepeaterSetting, tabP25Signaling, tabSingleCH.Rows[i], ref strSignalingSQL, ref errorMsg))
                        {
                            return false;
                        }
                        u4sql += strSignalingSQL;

                        string strTransmitSQL = "";
                        if (!convertContactOfChan(tabChannelGroup, tabChannelGroupMembers, tabGroupAddress, tabMemberAddress, tabProtocolSetting, tabSingleCH.Rows[i], ref strTransmitSQL, ref errorMsg))
                        {
                            return false;
                        }
                        u4sql += strTransmitSQL;

                        string strcivingReceivingSQL = "";
                        if (!convertRecvBehaviorByContactID(tabChannelGroup, tabSingleCH.Rows[i], tabP25CGroup, tabProtocolSetting, ref strcivingReceivingSQL, ref errorMsg))
                        {
                            return false;
                        }
                        u4sql += strcivingReceivingSQL;
                    }


                }

            }
            catch (Exception ex)
            {
                // Exceptions from loading or converting are reported with the method name prefix;
                // statements appended before the exception remain in u4sql.
                errorMsg = "convertSingleCH Error:" + ex.Message;
                return false;

            }
            return true;
        }

        /// <summary>
        /// Builds the statements for one knob: the channel, its advanced info, on/off functions,
        /// function parameters, voice call, reset, R2R, alert and record settings, plus pager
        /// contacts when the protocol is Pager. The new channel ID serves as the row ID in most of
        /// these tables, so the rows link to each other through it. All failing lookups happen
        /// before the first insert, so a false result appends nothing to u4Sql.
        /// </summary>
        protected virtual bool convertChannel(DataTable tabConvFreqList, DataTable tabProtocolSetting, DataTable tabReceivingMode,
            DataRow  singleConvCHKnob, DataTable tabP25TSubGroupEnable, DataTable tabP25TChannelSubGroup, ref string u4Sql, ref string errorMsg)
        {
            SChannel schannel = new SChannel();
            SChannelAdvInfo channelAdv = new SChannelAdvInfo();
            //1.Channel
            string oldChannelID = singleConvCHKnob["ChannelID"].ToString();
            int channelID = 0;
            // A ChannelID missing from m_channelMap fails with a message; the mapped ID is reused
            // below as the key of nearly every inserted row.
            if (m_channelMap.ContainsKey(oldChannelID))
            {
                channelID = m_channelMap[oldChannelID];
            }
            else
            {
                errorMsg = "Can not find ChannelID in ChannelMap";
                return false;
            }

            //Find FreqSetID
            string oldConvFreqID = singleConvCHKnob["ConvFreqID"].ToString();
            // Only the first matching frequency row is used; its RxFreq, TxFreq, bandwidths and
            // TransmitMode feed the channel.
            DataRow[] rowConvFreqs = tabConvFreqList.Select(string.Format("FreqID='{0}'", oldConvFreqID));
            if (rowConvFreqs == null || rowConvFreqs.Length <= 0)
            {
                errorMsg = "Can not find FreqID in tabConvFreqList";
                return false;
            }
            //Find ChannelName
            string zoneID = singleConvCHKnob["ZoneID"].ToString();
            string knobID = singleConvCHKnob["KnobIndex"].ToString();
            // The receiving-mode rows for this zone and knob give the channel name, taken from the
            // first row, and the squelch logic, taken from all rows.
            DataRow[] rowReceivingModes = tabReceivingMode.Select(string.Format("ZoneID='{0}' and KnobIndex='{1}'", zoneID, knobID));
            if (rowReceivingModes == null || rowReceivingModes.Length <= 0)
            {
                errorMsg = "Can not find ChannelName in tabReceivingMode";
                return false;
            }
            // A zone missing from m_ZoneMap returns false without setting errorMsg; the mapped
            // zone ID is used only for the record flag row.
            if (!m_ZoneMap.ContainsKey(zoneID))
            {
                return false;
            }
            int newzoneID = m_ZoneMap[zoneID];
            //find ProtocolType
            int protocoltype = -1;
            string protocolID = singleConvCHKnob["ProtocolSettingID"].ToString();
            DataRow[] rowProtocolSettings = null;
            // This ID value is taken as protocol type 0 without any table lookup; any other ID
            // must exist in tabProtocolSetting or the method fails.
            if (protocolID == "0000000000000000")
            {
                protocoltype = 0;
            }
            else
            {
                rowProtocolSettings = tabProtocolSetting.Rows.Count > 0 ? tabProtocolSetting.Select(string.Format("ID='{0}'", protocolID)) : null;
                if (rowProtocolSettings == null || rowProtocolSettings.Length <= 0)
                {
                    errorMsg = "Can not find ProtocolID in tabProtocolSetting";
                    return false;
                }
                protocoltype = Convert.ToInt32(rowProtocolSettings[0]["ProtocolType"]);
            }


            schannel.ID = channelID;
            schannel.Name = string.IsNullOrEmpty(rowReceivingModes[0]["ChannelName"].ToString()) ? "" : rowReceivingModes[0]["ChannelName"].ToString().Replace("'", "''");
            // G4 channels are always written as non-repeater. Other radios are repeater when the
            // frequency row's TransmitMode is 0 and non-repeater otherwise.
            if (InitSet.Instance.CurrentRadioType == Config.RadioType.G4)
            {
                schannel.IsSupportRepeater = (int)Config.RepeaterIndex.NonRepeater;
            }
            else
            {
                schannel.IsSupportRepeater = Convert.ToInt32(rowConvFreqs[0]["TransmitMode"]) == 0 ? (int)Config.RepeaterIndex.Repeater : (int)Config.RepeaterIndex.NonRepeater;
            }

            // Frequencies and bandwidths are copied as integers with no unit change.
            schannel.RxFrequency = Convert.ToInt32(rowConvFreqs[0]["RxFreq"]);
            schannel.TxFrequency = Convert.ToInt32(rowConvFreqs[0]["TxFreq"]);
            schannel.RxChanBandWidth = Convert.ToInt32(rowConvFreqs[0]["RxBandWidth"]);
            schannel.TxChanBandWidth = Convert.ToInt32(rowConvFreqs[0]["TxBandWidth"]);


            channelAdv.ID = channelID;
            // Channel type, auto mute, side tone, SINAD squelch type, 2 message retries, a 500 RF
            // activity timeout and AutoOff long data are fixed for every converted channel; only
            // emphasis and compander come from the knob.
            channelAdv.ChannelType = (int)Config.ChanelType.USER;
            channelAdv.AutoMute = (int)Config.ManualAutoOnOff.AutoOn;
            channelAdv.SideTone = (int)Config.ManualAutoOnOff.ManualOff;
            channelAdv.AudioSquelchType = (int)Config.SquelchType.SINAD;

            // GetSquelchValue splits the single AudioSquelch value into the carrier and SINAD
            // squelch settings through its out parameters.
            GetSquelchValue(Convert.ToInt32(singleConvCHKnob["AudioSquelch"]), out channelAdv.CarrierSquelchSetting, out channelAdv.SINADSquelchSetting);

            channelAdv.Emphasis = Convert.ToInt32(singleConvCHKnob["Emphasis"]);
            channelAdv.Compander = Convert.ToInt32(singleConvCHKnob["Compander"]);
            channelAdv.MsgRetries = 2;
            channelAdv.RFActivityTimeout = 500;
            channelAdv.UniLongDataEnable = (int)Config.ManualAutoOnOff.AutoOff;
            int carrierSquelchLogic = 0;//Normal
            int mode = 0;
            // The last receiving-mode row with mode 1 or 33 decides the logic: 1 gives 0, 33 gives
            // 1, and other modes leave the value as it was. For example, modes 1 then 33 end at 1,
            // and modes 33 then 1 end at 0.
            foreach (DataRow row in rowReceivingModes)
            {
                mode = Convert.ToInt32(row["CurrentMode"].ToString());
                if (mode == 1)//CarrierSquelch
                    carrierSquelchLogic = 0;
                else if (mode == 33)//CarrierAndSignallingSquelch
                    carrierSquelchLogic = 1;
            }

            // Types None, two-tone, 2, 5 and 7 copy the squelch logic from the receiving modes,
            // while types 4 and Pager turn signalling squelch off. Any other type leaves
            // SignallingSquelchLogic as the new object had it.
            switch (protocoltype)
            {
                case (int)Config.AnalogueSignalling.None:
                case (int)Config.AnalogueSignalling.Two_ToneSequential:
                case 2:
                case 5:
                case 7:
                    channelAdv.SignallingSquelchLogic = carrierSquelchLogic;//CarrierSquelch
                    break;
                case 4:
                case (int)Config.AnalogueSignalling.Pager:
                    channelAdv.SignallingSquelchLogic = (int)Config.SignalType.SigSquelchOff;
                    break;
            }
            // Only Pager channels keep the knob's SquelchOption, and then only when it is NoTone
            // or Convention; every other value, and every other protocol, ends as NoTone.
            if (protocoltype == (int)Config.AnalogueSignalling.Pager)
            {
                channelAdv.SquelchOption = Convert.ToInt32(singleConvCHKnob["SquelchOption"]);
                if (channelAdv.SquelchOption != (int)Config.SquelchOption.NoTone && channelAdv.SquelchOption != (int)Config.SquelchOption.Convention)
                {
                    channelAdv.SquelchOption = (int)Config.SquelchOption.NoTone;
                }
            }
            else
            {
                channelAdv.SquelchOption = (int)Config.SquelchOption.NoTone;
            }

            // Color code and NAC take the knob's receive values.
            channelAdv.ColorCode = Convert.ToInt32(singleConvCHKnob["RxColorCode"]);
            channelAdv.NAC = Convert.ToInt32(singleConvCHKnob["RxNAC"]);


            // A DefaultGroupID not found in m_groupMap gives DefaultCallID 0 instead of failing.
            string defaultgroupID = singleConvCHKnob["DefaultGroupID"].ToString();
            if (!m_groupMap.ContainsKey(defaultgroupID))
            {
                channelAdv.DefaultCallID = 0;
            }
            else
            {
                channelAdv.DefaultCallID = m_groupMap[defaultgroupID];
            }
            channelAdv.ATGID = 0;

            // The transmit sub-audio fields are filled from the knob's receive columns, so
            // transmit and receive tone and code settings come out the same, with TaTxCtSte and
            // TaTxCdSte forced to ManualOn.
            channelAdv.TaTxSaType = Convert.ToInt32(singleConvCHKnob["RxSaType"]);
            channelAdv.TaTxCtFreq = Convert.ToInt32(singleConvCHKnob["RxCTFreq"]);
            channelAdv.TaTxCtSte = (int)Config.ManualAutoOnOff.ManualOn;
            channelAdv.TaTxCdCodeWord = Convert.ToInt32(singleConvCHKnob["RxCDCodeWord"]);
            channelAdv.TaTxCdSte = (int)Config.ManualAutoOnOff.ManualOn;
            channelAdv.TaTxCdModSense = Convert.ToInt32(singleConvCHKnob["RxCDModSense"]);

            // PowerSavingRxOffDur depends on the protocol type. It is 100 for None, 5, 7 and
            // unlisted types, and 0 for 2, 4, Pager and 9. For two-tone it is chosen from the
            // signalling's FreqSetID.
            switch (protocoltype)
            {
                case (int)Config.AnalogueSignalling.None:
                    channelAdv.PowerSavingRxOffDur = 100;
                    break;
                //TwoToneSequential
                case (int)Config.AnalogueSignalling.Two_ToneSequential:
                    // The two-tone row is queried through m_ppsDb rather than from the tables
                    // passed in, keyed by the same protocol ID. FreqSetID 1 or 2 gives 600, 3 or 5
                    // gives 1600, 4 gives 350 and 6 gives 0; a missing row or any other FreqSetID
                    // leaves the field as the new object had it.
                    string TwoTonesql = string.Format("select * from tabTwoToneSignaling where ID='{0}';", protocolID);
                    DataTable tabTwoTone = m_ppsDb.ExcDataTable(TwoTonesql, "");
                    if (tabTwoTone != null)
                    {
                        DataRow[] row = tabTwoTone.Select(string.Format("ID='{0}'", protocolID));
                        if (row != null && row.Length > 0)
                        {
                            int freqsetid = Convert.ToInt32(row[0]["FreqSetID"]);
                            switch (freqsetid)
                            {
                                case 1:
                                    channelAdv.PowerSavingRxOffDur = 600;
                                    break;
                                case 2:
                                    channelAdv.PowerSavingRxOffDur = 600;
                                    break;
                                case 3:
                                    channelAdv.PowerSavingRxOffDur = 1600;
                                    break;
                                case 4:
                                    channelAdv.PowerSavingRxOffDur = 350;
                                    break;
                                case 5:
                                    channelAdv.PowerSavingRxOffDur = 1600;
                                    break;
                                case 6:
                                    channelAdv.PowerSavingRxOffDur = 0;
                                    break;
                                default:
                                    break;
                            }
                        }
                    }
                    break;
                case 2:
                    channelAdv.PowerSavingRxOffDur = 0;
                    break;
                case 5:
                    channelAdv.PowerSavingRxOffDur = 100;
                    break;
                case 7:
                    channelAdv.PowerSavingRxOffDur = 100;
                    break;
                case 4:
                    channelAdv.PowerSavingRxOffDur = 0;
                    break;
                case (int)Config.AnalogueSignalling.Pager:
                    channelAdv.PowerSavingRxOffDur = 0;
                    break;
                case 9:
                    channelAdv.PowerSavingRxOffDur = 0;
                    break;
                default:
                    channelAdv.PowerSavingRxOffDur = 100;
                    break;
            }

            // The channel and advanced-info rows share the new channel ID, and every value,
            // numeric ones included, is written as a quoted literal.
            string sqlInsertChannel = string.Format("insert into tabChannel(ID,Name,isSupportRepeater,RXFrequency,TXFrequency,RxChanBandWidth,TxChanBandWidth) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');",
                    schannel.ID, schannel.Name, schannel.IsSupportRepeater, schannel.RxFrequency, schannel.TxFrequency, schannel.RxChanBandWidth, schannel.TxChanBandWidth);
            u4Sql += sqlInsertChannel + System.Environment.NewLine;

            string sqlInsertChannelAdvInfo = string.Format(@"insert into tabChannelAdvInfo(ID,ChannelType,SignallingSquechLogic,AutoMute,SideTone,AudioSquelchType,CarrierSquelchSetting,SINADSquelchSetting,Emphasis,Compander,MsgRetries,RFActivityTimeout,UniLongDataEnable,ColorCode,NAC,DefaultCallID,ATGID,TaTxSaType,
                                   TaTxCtFreq,TaTxCtSte,TaTxCdCodeWord,TaTxCdSte,TaTxCdModSense,SquelchOption,PowerSavingRxOffDur) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}','{13}','{14}','{15}','{16}','{17}','{18}','{19}','{20}','{21}','{22}','{23}','{24}');",
                channelAdv.ID, channelAdv.ChannelType, channelAdv.SignallingSquelchLogic, channelAdv.AutoMute, channelAdv.SideTone, channelAdv.AudioSquelchType, channelAdv.CarrierSquelchSetting, channelAdv.SINADSquelchSetting,
                channelAdv.Emphasis, channelAdv.Compander, channelAdv.MsgRetries, channelAdv.RFActivityTimeout, channelAdv.UniLongDataEnable, channelAdv.ColorCode, channelAdv.NAC, channelAdv.DefaultCallID,
                channelAdv.ATGID, channelAdv.TaTxSaType, channelAdv.TaTxCtFreq, channelAdv.TaTxCtSte, channelAdv.TaTxCdCodeWord, channelAdv.TaTxCdSte, channelAdv.TaTxCdModSense, channelAdv.SquelchOption,
                channelAdv.PowerSavingRxOffDur);
            u4Sql += sqlInsertChannelAdvInfo + System.Environment.NewLine;

            // tabFunctionOnOffOfChan is inserted without a column list, so the 13 values must stay
            // in the table's column order. G4 writes the knob's TransmitMode, PushToListen, a
            // voice-buffering flag and the squelch logic. Other radios write Encryption, the
            // frequency row's TransmitMode and PushToListen, with the remaining slots OFF.
            if (InitSet.Instance.CurrentRadioType == Config.RadioType.G4)
            {
                int pushToListen = Convert.ToInt32(singleConvCHKnob["PushToListen"].ToString());
                // Push-to-listen overrides voice buffering: any PushToListen above 0 writes
                // ManualOff, while 0 copies the knob's VoiceBuffering.
                int voiceBuffering = pushToListen > 0 ? (int)Config.ManualAutoOnOff.ManualOff : Convert.ToInt32(singleConvCHKnob["VoiceBuffering"].ToString());

                string sqlInsertFunctionOnOfChan = string.Format("insert into tabFunctionOnOffOfChan values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}','{12}');",
                    channelID, (int)Config.GCPFTurnOnOffState.GCPFTurnOnOffState_OFF, (int)Config.SquelchStatus.SquelchStatus_None, (int)Config.GCPFTurnOnOffState.GCPFTurnOnOffState_OFF,
                    (int)Config.GCPFTurnOnOffState.GCPFTurnOnOffState_OFF, (int)Config.GCPFTurnOnOffState.GCPFTurnOnOffState_OFF, (int)Config.GCPFTurnOnOffState.GCPFTurnOnOffState_OFF,
                    singleConvCHKnob["TransmitMode"], singleConvCHKnob["Privacy"], pushToListen, (int)Config.GCPFTurnOnOffState.GCPFTurnOnOffState_OFF, voiceBuffering, carrierSquelchLogic);
                u4Sql += sqlInsertFunctionOnOfChan + System.Environment.NewLine;
            }
            else
            {
                string sqlInsertFunctionOnOfChan = string.Format("insert into tabFunctionOnOffOfChan values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}','{10}','{11}', '{12}');",
                        channelID, (int)Config.GCPFTurnOnOffState.GCPFTurnOnOffState_OFF, (int)Config.SquelchStatus.SquelchStatus_None, (int)Config.GCPFTurnOnOffState.GCPFTurnOnOffState_OFF,
                        singleConvCHKnob["Encryption"], (int)Config.GCPFTurnOnOffState.GCPFTurnOnOffState_OFF, (int)Config.GCPFTurnOnOffState.GCPFTurnOnOffState_OFF,
                        rowConvFreqs[0]["TransmitMode"], singleConvCHKnob["Privacy"], singleConvCHKnob["PushToListen"],
                        (int)Config.GCPFTurnOnOffState.GCPFTurnOnOffState_OFF, (int)Config.GCPFTurnOnOffState.GCPFTurnOnOffState_OFF, (int)Config.GCPFTurnOnOffState.GCPFTurnOnOffState_OFF);
                u4Sql += sqlInsertFunctionOnOfChan + System.Environment.NewLine;
            }

            //convert TxPowerSetting
            int txPowerSettingID = GetTxPowerSettingID(Convert.ToInt32(singleConvCHKnob["TxPowerLevel"]));

            // The voice call, R2R and reset mode set IDs all equal the channel ID, pointing at the
            // tabVoiceCallSettings, tabR2RModeSetting and tabResetModeSetting rows inserted below
            // with that same ID. The power setting ID comes from GetTxPowerSettingID for the
            // knob's TxPowerLevel, and RF performance is always High.
            string sqlInsertFunctionParamOfChan = string.Format("insert into tabFunctionParamOfChan(ChannelID,VoiceCallSetID,TxPowerSettingID,rAndRSetID,RFPreformanceId,ResetModeSetID) values('{0}','{1}','{2}','{3}','{4}','{5}');",
                channelID, channelID, txPowerSettingID, channelID, (int)Config.RFPerformanceId.RFPerformanceId_High, channelID);

            u4Sql += sqlInsertFunctionParamOfChan + System.Environment.NewLine;

            // On G4, both protocol branches insert the same row: no default TA, G4Timeout_0 hang
            // time and no penalty. U4 takes HangTime from the knob, and any other radio type gets
            // no voice call settings row.
            if (InitSet.Instance.CurrentRadioType == Config.RadioType.G4)
            {
                switch (protocoltype)
                {
                    case (int)Config.AnalogueSignalling.Two_ToneSequential:
                    case 2:
                    case 5:
                        {
                            //We set DefaultCallID TA to None,otherwise these may cause call to G4.
                            string sqlInsertVoiceCallSettings = string.Format("insert into tabVoiceCallSettings(ID,DefaultCallID,HangTimeout,PenaltyTime) values('{0}','{1}','{2}','{3}');",
                                channelID, (int)Config.DefaultTA.None, (int)Config.HangTimeout.G4Timeout_0, (int)Config.PenaltyTime.PenaltyTime_0);
                            u4Sql += sqlInsertVoiceCallSettings + System.Environment.NewLine;
                        }
                        break;
                    default:
                        {
                            string sqlInsertVoiceCallSettings = string.Format("insert into tabVoiceCallSettings(ID,DefaultCallID,HangTimeout,PenaltyTime) values('{0}','{1}','{2}','{3}');",
                                channelID, (int)Config.DefaultTA.None, (int)Config.HangTimeout.G4Timeout_0, (int)Config.PenaltyTime.PenaltyTime_0);
                            u4Sql += sqlInsertVoiceCallSettings + System.Environment.NewLine;
                        }
                        break;
                }
            }
            else if (InitSet.Instance.CurrentRadioType == Config.RadioType.U4)
            {
                //insert VoiceCallSettings:DefaultCallID=TA,HangTimeout=HangTime,PenaltyTime=0
                string sqlInsertVoiceCallSettings = string.Format("insert into tabVoiceCallSettings(ID,DefaultCallID,HangTimeout,PenaltyTime) values('{0}','{1}','{2}','{3}');",
                    channelID, (int)Config.DefaultTA.None, singleConvCHKnob["HangTime"], (int)Config.PenaltyTime.PenaltyTime_0);
                u4Sql += sqlInsertVoiceCallSettings + System.Environment.NewLine;
            }



            //Reset Type

            //ResetModeClass:0=>normal,2=>advance,etc
            string sqlInsertResetModeSetting = string.Format(@"insert into tabResetModeSetting(ID,ResetModeClass,DelayNTime,EnableCarrierOffTime,CarrierOffDelayTime,EnableTgidStayTime,TgidStayTime) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}');",
               channelID, singleConvCHKnob["ResetMode"], singleConvCHKnob["DelayNTime"], singleConvCHKnob["EnableCarrierOffTime"], singleConvCHKnob["CarrierOffDelayTime"], 0, 30);
            // Reset mode class, delay and carrier-off values are copied from the knob, while the
            // TGID stay time is disabled with a fixed value of 30.
            u4Sql += sqlInsertResetModeSetting + System.Environment.NewLine;

            // The R2R row reuses the channel ID as SettingID and stores AnalogueSignalling.None as
            // its mode.
            u4Sql += string.Format("insert into tabR2RModeSetting(SettingID,Mode) values('{0}','{1}');", channelID, (int)Config.AnalogueSignalling.None) + System.Environment.NewLine;
            //Alert Type
            int alertmod = Convert.ToInt32(singleConvCHKnob["AlertMode"].ToString()) - 1;
            // The stored AlertMode is one higher than the target mode, e.g. AlertMode 2 becomes
            // mode 1. The alert is on, with G4Timeout_2 time, a single two-tone alert and 2000 for
            // each alert duration. This statement and the record row below are appended without a
            // newline but stay separate statements because each ends with a semicolon.
            string sqlInsertAlertModeSetting = string.Format("insert into tabAlertModeSetting(id,ch_id,isOn,mode,time,TwoToneAlertType,TwoToneAlertDuration,FiveToneMdcAlertDuration,DigitalAlertDuration,DependOn) values('{0}','{1}','{2}','{3}','{4}','{5}','{6}','{7}','{8}','{9}');",
                channelID, channelID, (int)Config.ManualAutoOnOff.AutoOn, alertmod, (int)Config.HangTimeout.G4Timeout_2, (int)Config.TwotoneAlertType.Once, 2000, 2000, 2000, (int)Config.AlertModeDependon.Local);
            u4Sql += sqlInsertAlertModeSetting;


            //Record Flag
            int recordflag = Convert.ToInt32(singleConvCHKnob["RecordFlag"].ToString());
            // The record flag is clamped to 1, so 0 stays 0 while 1, 2 or 5 all write 1. This row
            // is keyed by the mapped zone and knob index rather than the channel ID.
            if (recordflag > 1)
            {
                recordflag = 1;
            }
            u4Sql += string.Format("insert into tabRecvVoiceCallRecordByChannel(ZoneID,KnobID,AllowRecord) values('{0}','{1}','{2}');", newzoneID, Convert.ToInt32(knobID), recordflag);
            // Pager channels may add contacts and receive groups for P25 sub-groups, but only when
            // the logged-in user is an Engineer and tabP25TSubGroupEnable enables sub-groups for
            // the old channel ID.
            if (protocoltype == (int)Config.AnalogueSignalling.Pager)
            {
                string tabP25CGroupSql = string.Format("select * from tabGroup_New;");
                DataTable tabP25CGroupData = m_ppsDb.ExcDataTable(tabP25CGroupSql, "");
                bool isEngSupport2T = false;
                if (InitSet.Instance.LoginUserType == UserType.Engineer)
                {
                    DataRow[] rowsChan2TState = (tabP25TSubGroupEnable != null && tabP25TSubGroupEnable.Rows.Count > 0) ?
                        tabP25TSubGroupEnable.Select(string.Format("ChannelID='{0}'", oldChannelID)) : null;

                    if (rowsChan2TState != null && rowsChan2TState.Count() > 0)
                    {
                        // An Enable2TSubGroup value above ManualOff counts as enabled; only the
                        // first row for the channel is read.
                        isEngSupport2T = Convert.ToInt32(rowsChan2TState[0]["Enable2TSubGroup"].ToString()) > (int)Config.ManualAutoOnOff.ManualOff
                            ? true : false;
                    }
                }

                if (isEngSupport2T && tabP25TChannelSubGroup != null && tabP25TChannelSubGroup.Rows.Count > 0)
                {
                    // Each sub-group row of the old channel forms the key GroupID_SubGroupID, e.g.
                    // group 12 and sub-group 3 give "12_3".
                    // m_P25CGroupSubGroup_NewGroupID_MapTable turns that key into a key of
                    // m_groupMap, which holds the new contact ID.
                    DataRow[] rowsPffChan = tabP25TChannelSubGroup.Select(string.Format("ChannelID='{0}'", oldChannelID));
                    foreach (DataRow subgrpRow in rowsPffChan)
                    {
                        try
                        {
                            DataRow[] rowsGrp = tabP25CGroupData.Select(string.Format("GroupID='{0}'", subgrpRow["GroupID"].ToString()));
                            string groupID = subgrpRow["GroupID"].ToString();
                            DataRow[] rowsSubGrp = tabP25CGroupData.Select(string.Format("GroupID='{0}'", subgrpRow["SubGroupID"].ToString()));
                            string subgroupID = subgrpRow["SubGroupID"].ToString();
                            string groupIDSubGroupID = string.Format("{0}_{1}", groupID, subgroupID);
                            string compositeKeyNewGroupID = null;
                            // A pair with no mapping produces no rows, either through the lookup
                            // below or through the catch. The catch also swallows any exception
                            // from a single sub-group row, so the remaining sub-groups still
                            // convert.
                            if (m_P25CGroupSubGroup_NewGroupID_MapTable.ContainsKey(groupIDSubGroupID))
                            {
                                compositeKeyNewGroupID = m_P25CGroupSubGroup_NewGroupID_MapTable[groupIDSubGroupID];
                            }
                            //对于Pager模式的Group如果真的找到了对应的组号, 则生成一条Contact
                            if (m_groupMap.ContainsKey(compositeKeyNewGroupID))
                            {
                                string sqlInsertContactOfChan = string.Format("INSERT INTO tabContactOfChan(ChannelID,ContactID,SignalingType)VALUES({0},{1},{2});"
                                                                  , channelID, m_groupMap[compositeKeyNewGroupID], (int)Config.AudibleSpeaker2ToneTalkback.CustomCall);

                                // The contact statement is skipped when identical text is already
                                // in u4Sql, which here holds only this channel's output. So two
                                // sub-groups mapping to the same contact give one contact row but
                                // two receive-group rows.
                                if (!u4Sql.Contains(sqlInsertContactOfChan))
                                {
                                    u4Sql += System.Environment.NewLine + sqlInsertContactOfChan;
                                }

                                string sqlInsertRecvGroupList = @"INSERT INTO tabRecvGroupList(ZoneKnobID,SigType,SigID,GroupAddr,GroupId,SeqNo)VALUES('{0}','{1}','{2}','{3}','{4}','{5}');";
                                // ZoneKnobID and SigID both take the new channel ID, the group
                                // address is empty, and SeqNo is always 0.
                                sqlInsertRecvGroupList = string.Format(sqlInsertRecvGroupList, channelID, (int)Config.AudibleSpeaker2ToneTalkback.CustomCall, channelID, "",
                                    m_groupMap[compositeKeyNewGroupID], 0);
                                u4Sql += System.Environment.NewLine + sqlInsertRecvGroupList;
                            }
                        }
                        catch (Exception)
                        {
                            //缺少通道成员资料
                        }
                    }
                }
            }
            // Reaching the end returns true even when the Pager section added nothing.
            return true;
        }
        #endregion



    }
}
