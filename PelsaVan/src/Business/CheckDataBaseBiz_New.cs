/*
 * Checks a channel and talk-group configuration database for broken cross-references. The data is
 * zones, channel knobs, frequencies, protocol settings, scans, trunking systems, groups and
 * members, read once from the database file into the fields below. CheckParameter is the entry
 * point: it loads the data if needed, runs the zone check as a gate, then runs the other checks in
 * a fixed order. Each check appends CheckErrorStruct entries to the one list the caller passes by
 * ref. Every check treats a null m_db as "not loaded yet" and calls initData itself, so any check
 * can run first. A check's boolean result reflects the whole list, including entries added before
 * it ran, not only its own findings.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Windows.Forms;
using PelsaVan.FilePath;
using PelsaVan.OrgData;
using PelsaVan.ChannelData;
using PelsaVan.GroupData;
using PelsaVan.PhoneBook;
using PelsaVan.MessageBankSetting;
using PelsaVan.ZoneData;
using PelsaVan.MultiMode;
using PelsaVan.BaseFunction;
using PelsaVan.SignalingStandard;
using PelsaVan.BaseFunction.IDGenerator;
using PelsaVan.Mheaders;

namespace PelsaVan.Business
{
    /// <summary>
    /// One instance works on a single snapshot of the database. All lookups go against the cached
    /// lists and tables filled by initData, and nothing here writes back to the repository.
    /// </summary>
    public class CheckDataBaseBiz_New : ICheckDataBaseBiz_New
    {

        /// <summary>
        /// Repository over the database file. Besides serving initData, its null state is the flag
        /// every check tests before deciding whether to load data.
        /// </summary>
        private U4PPSDataRepository m_db = null;
        /// <summary>
        /// Zones, searched by ID in almost every check to put the zone's ZoneNo into error
        /// messages. A knob's ZoneID is expected to match one of these.
        /// </summary>
        private List<Zone> m_lstAllZone = null;

        /// <summary>
        /// Receiving modes, one per zone and knob position. Checks match them on ZoneID plus
        /// KnobIndex and read CurrentMode and ChannelName from them.
        /// </summary>
        private List<ReceivingMode> m_lstAllReceivingMode = null;
        /// <summary>
        /// Single conventional channel knobs. Each carries a ZoneID, KnobIndex, ChannelID,
        /// ConvFreqID and one ProtocolSettingID.
        /// </summary>
        private List<SingleConvCHKnob> m_lstSingleConvCHKnob = null;
        /// <summary>
        /// Conventional frequencies, matched on FreqID. Their RxBandWidth and TxBandWidth feed the
        /// protocol-versus-bandwidth rules.
        /// </summary>
        private List<ConventionalFreq> m_lstConvFreq = null;
        /// <summary>
        /// Protocol settings, matched on ID. Their integer ProtocolType is turned into the
        /// ProtocolType enum wherever a knob's protocol must be known.
        /// </summary>
        private List<ProtocolSetting> m_lstAllProtocolSetting = null;
        /// <summary>
        /// Link table read with DataTable.Select on ChannelID, with a GroupID column per row. It is
        /// shared by single conventional knobs and P25 trunking knobs.
        /// </summary>
        private DataTable m_tabChannelGroup = null;
        /// <summary>
        /// Groups used for existence tests. A channel-group row whose GroupID is absent here is
        /// counted as a removed group.
        /// </summary>
        private List<Group> m_lstAllGroup = null;
        /// <summary>
        /// Members, matched on ID when a group's member rows are turned into Member objects.
        /// </summary>
        private List<Member> m_listAllMember = null;
        /// <summary>
        /// Group-to-member link table, selected by GroupID and read through its MemberID column.
        /// </summary>
        private DataTable m_tabAllGroupMembers = null;

        /// <summary>
        /// Advanced conventional channel knobs. Unlike single knobs, these take their protocol
        /// settings per group row from m_tabAdvChannelGroup.
        /// </summary>
        private List<AdvancedConvCHKnob> m_lstAdvancedConvCHKnob = null;
        /// <summary>
        /// Link table for advanced channels, selected by ChannelID. Each row carries both a GroupID
        /// and a ProtocolSettingID, so one advanced channel can mix protocols.
        /// </summary>
        private DataTable m_tabAdvChannelGroup = null;

        /// <summary>
        /// Multi-channel scans, keyed by ZoneID and KnobIndex. They carry the priority scan type
        /// and first priority channel.
        /// </summary>
        private List<MultiChannelScan> m_lstMultiChannelScan = null;
        /// <summary>
        /// Channels listed in each scan, matched to their scan by ZoneID plus KnobIndex.
        /// </summary>
        private List<MultiCHScanList> m_lstMultiCHScanList = null;

        /// <summary>
        /// P25 trunking knobs, each pointing at a trunking system, a protocol setting and a
        /// channel.
        /// </summary>
        private List<P25TrunkingSystemKnob> m_P25TrunkingSystemKnobLst = null;
        /// <summary>
        /// P25 trunking systems, matched on ID against a knob's P25TrunkingID.
        /// </summary>
        private List<P25TrunkingSystem> m_P25TrunkingSystemLst = null;

        /// <summary>
        /// Group entities searched by GroupID only to get a display name for the group-address
        /// messages. m_lstAllGroup is the list used for existence tests.
        /// </summary>
        private List<Group> m_lstAllGroupEntity = null;
        /// <summary>
        /// Per-protocol group addresses. A group counts as addressed for a protocol only when a row
        /// with that GroupID and Protocoltype has a non-empty Address.
        /// </summary>
        private List<GroupAddress> m_lstAllGroupAddress = null;
        /// <summary>
        /// Per-protocol member addresses, matched on MemberID and Protocoltype in the same way as
        /// group addresses.
        /// </summary>
        private List<MemberAddress> m_lstAllMemberAddress = null;

        /// <summary>
        /// 初始化数据
        /// </summary>
        public void initData()
        {
            // m_db is assigned before any list is read. Once this line runs, later checks see a
            // non-null m_db and skip reloading. Calling initData again replaces every cached
            // collection with a fresh read.
            m_db = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            System.Diagnostics.Debug.WriteLine("Prepare Data From  " + DateTime.Now.ToString());
            // The repository calls below fill every field the checks use. No check queries the
            // repository itself, so data loaded here is all any check ever sees.
            m_lstAllZone = m_db.GetAllZone();
            m_lstAllReceivingMode = m_db.GetAllZoneRecevingModeLst();
            m_lstSingleConvCHKnob = m_db.GetAllSingleConvCHKnob();
            m_lstConvFreq = m_db.GetAllConvFreq();
            m_lstAllProtocolSetting = m_db.GetProtocolSetting();
            m_tabChannelGroup = m_db.GetAllChannelGroup();
            m_lstAllGroup = m_db.GetGroupsForAll();

            m_lstAdvancedConvCHKnob = m_db.GetAllAdvanceConventionalChs();
            m_tabAdvChannelGroup = m_db.GetAllAdvanceChGroupsTable();

            m_lstMultiChannelScan = m_db.GetAllMultiChannelScan();
            m_lstMultiCHScanList = m_db.GetAllMultiCHScanList();

            m_P25TrunkingSystemKnobLst = m_db.GetAllTrunkingSystemKnob();
            m_P25TrunkingSystemLst = m_db.GetAllP25TrunkingSystem();

            m_lstAllGroupEntity = m_db.GetAllGroupEntity();
            m_lstAllGroupAddress = m_db.GetAllGroupAddress();
            m_lstAllMemberAddress = m_db.GetAllMemberAddress();

            m_listAllMember = m_db.GetMemberList();
            m_tabAllGroupMembers = m_db.GetAllGroupMembers();
        }

        /// <summary>
        /// 检查项目
        /// </summary>
        /// <param name="lstErrorInfo"></param>
        /// <returns></returns>
        public bool CheckParameter(ref List<CheckErrorStruct> lstErrorInfo)
        {
            // Loads lazily on first use. An instance that has already loaded keeps checking the
            // same snapshot on repeated calls.
            if (m_db == null)
            {
                initData();
            }
            System.Diagnostics.Debug.WriteLine("End Prepare Data to " + DateTime.Now.ToString());
            // The zone check gates the rest. If no zone has an active receiving mode, only the A1
            // entry is added and none of the other checks run.
            if (CheckZoneChannel(ref lstErrorInfo))
            {
                System.Diagnostics.Debug.WriteLine("CheckSingleConventionCH from  " + DateTime.Now.ToString());
                // The checks below run one after another whatever each returns. Each adds its own
                // error entries, so a single call can report problems from every category at once.
                CheckSingleConventionCH(ref lstErrorInfo);
                System.Diagnostics.Debug.WriteLine("CheckAdvancedConventionCH from " + DateTime.Now.ToString());
                CheckAdvancedConventionCH(ref lstErrorInfo);
                System.Diagnostics.Debug.WriteLine("CheckMultiChannelScan from  " + DateTime.Now.ToString());
                CheckMultiChannelScan(ref lstErrorInfo);
                System.Diagnostics.Debug.WriteLine("CheckSingleTrunkingSystem from  " + DateTime.Now.ToString());
                CheckSingleTrunkingSystem(ref lstErrorInfo);
                System.Diagnostics.Debug.WriteLine("CheckProtocolAndFreq from  " + DateTime.Now.ToString());
                CheckProtocolAndFreq(ref lstErrorInfo);
                System.Diagnostics.Debug.WriteLine("CheckSingleConvCHGroups from  " + DateTime.Now.ToString());
                CheckSingleConvCHGroups(ref lstErrorInfo);
                System.Diagnostics.Debug.WriteLine("CheckGroupMemberAddress from  " + DateTime.Now.ToString());
                CheckGroupMemberAddress(ref lstErrorInfo);
                System.Diagnostics.Debug.WriteLine("check end: " + DateTime.Now.ToString());

                // Counts every entry in the list, including any the caller placed there before the
                // call. A list passed in non-empty therefore always yields false.
                if (lstErrorInfo.Count > 0)
                {
                    return false;
                }
            }
            else
            {
                // Reached only when CheckZoneChannel added its A1 entry.
                return false;
            }

            // True means the zone gate passed and the shared list ended up empty.
            return true;
        }

        /// <summary>
        /// 检查关联区域下无效频道
        /// </summary>
        /// <param name="lstErrorInfo"></param>
        /// <returns></returns>
        private bool CheckZoneChannel(ref List<CheckErrorStruct> lstErrorInfo)
        {
            if (m_db == null)
            {
                initData();
            }

            // A null or empty zone list passes this check outright, so the later checks still run.
            if (m_lstAllZone != null && m_lstAllZone.Count > 0)
            {
                foreach (Zone zone in m_lstAllZone)
                {
                    // A zone counts as configured when at least one of its receiving modes has a
                    // CurrentMode other than ProtocolType.None. FindAll returns an empty list
                    // rather than null when nothing matches.
                    List<ReceivingMode> receivModes = m_lstAllReceivingMode.FindAll(r => r.ZoneID == zone.ID && r.CurrentMode != (int)ProtocolType.None);
                    if (receivModes != null && receivModes.Count > 0)
                    {
                        // One configured zone is enough to pass. The remaining zones are not
                        // examined.
                        return true;
                    }
                }

                // A single A1 entry is written for the whole database, not one per zone. For
                // example, three zones whose modes are all None produce one A1 entry.
                CheckErrorStruct checkInfo = new CheckErrorStruct();
                checkInfo.CheckErrorCode = ErrorCode.A1;
                checkInfo.CheckParameterType = ParameterType.Zone_ChannelSetting;
                checkInfo.CheckParameterName = ParameterName.Zone;
                checkInfo.ErrorText = string.Format(CheckErrorMsgText.A1);
                lstErrorInfo.Add(checkInfo);

                return false;
            }
            else
            {
                // No zones at all is not treated as an error here.
                return true;
            }
        }

        /// <summary>
        /// 检查P25 Trunking的设置
        /// </summary>
        /// <param name="lstErrorInfo"></param>
        /// <returns></returns>
        private bool CheckSingleTrunkingSystem(ref List<CheckErrorStruct> lstErrorInfo)
        {
            if (m_db == null)
            {
                initData();
            }

            // Replaces a null list with a new one. Because the parameter is passed by ref, the
            // caller's variable receives the new list.
            if (lstErrorInfo == null)
            {
                lstErrorInfo = new List<CheckErrorStruct>();
            }

            CheckErrorStruct checkInfo = new CheckErrorStruct();
            // Each trunking knob can produce up to three entries, C1, C2 and C3, and they are
            // checked independently of each other.
            foreach (P25TrunkingSystemKnob p25TrunkingSystemKnob in m_P25TrunkingSystemKnobLst)
            {
                // C1 applies when no trunking system has the knob's P25TrunkingID.
                List<P25TrunkingSystem> p25TrunkingSystems = m_P25TrunkingSystemLst.FindAll(f => f.ID == p25TrunkingSystemKnob.P25TrunkingID);
                if (p25TrunkingSystems == null || p25TrunkingSystems.Count <= 0)
                {
                    checkInfo = new CheckErrorStruct();
                    checkInfo.CheckErrorCode = ErrorCode.C1;
                    checkInfo.CheckParameterType = ParameterType.SingleTrunkingSystem;
                    checkInfo.CheckParameterName = ParameterName.P25TrunkingSystem;
                    string zoneID = p25TrunkingSystemKnob.ZoneID;
                    string knobIndex = p25TrunkingSystemKnob.KnobIndex.ToString();
                    Zone currentZone = m_lstAllZone.Find(z => z.ID == zoneID);
                    // The knob's zone is looked up only to put its ZoneNo in the message, together
                    // with the knob index.
                    checkInfo.ErrorText = string.Format(CheckErrorMsgText.C1, currentZone.ZoneNo, knobIndex);
                    lstErrorInfo.Add(checkInfo);
                }

                // C2 needs a setting with the knob's ProtocolSettingID whose ProtocolType is P25T.
                // A setting with the right ID but another protocol type also fails.
                List<ProtocolSetting> protocolSettings = m_lstAllProtocolSetting.FindAll(f => f.ID == p25TrunkingSystemKnob.ProtocolSettingID && f.ProtocolType == (int)ProtocolType.P25T);
                if (protocolSettings == null || protocolSettings.Count <= 0)
                {
                    checkInfo = new CheckErrorStruct();
                    checkInfo.CheckErrorCode = ErrorCode.C2;
                    checkInfo.CheckParameterType = ParameterType.SingleTrunkingSystem;
                    checkInfo.CheckParameterName = ParameterName.ProtocolSetting;
                    string zoneID = p25TrunkingSystemKnob.ZoneID;
                    string knobIndex = p25TrunkingSystemKnob.KnobIndex.ToString();
                    Zone currentZone = m_lstAllZone.Find(z => z.ID == zoneID);
                    checkInfo.ErrorText = string.Format(CheckErrorMsgText.C2, currentZone.ZoneNo, knobIndex);
                    lstErrorInfo.Add(checkInfo);
                }

                // Collects the knob's channel-group rows so each linked GroupID can be checked
                // against the loaded groups.
                DataRow[] channelGroupRows = m_tabChannelGroup.Select(string.Format("ChannelID ='{0}'", p25TrunkingSystemKnob.ChannelID));
                int removeGroupNum = 0;
                foreach (DataRow row in channelGroupRows)
                {
                    // Counts links to groups that no longer exist. For example, three rows for the
                    // channel with one unknown GroupID give removeGroupNum 1, and that count goes
                    // into the C3 message.
                    Group group = m_lstAllGroup.Find(g => g.GroupID == row["GroupID"].ToString());
                    if (group == null)
                        removeGroupNum++;
                }
                if (removeGroupNum > 0)
                {
                    checkInfo = new CheckErrorStruct();
                    checkInfo.CheckErrorCode = ErrorCode.C3;
                    checkInfo.CheckParameterType = ParameterType.SingleTrunkingSystem;
                    checkInfo.CheckParameterName = ParameterName.TalkGroup;
                    string zoneID = p25TrunkingSystemKnob.ZoneID;
                    string knobIndex = p25TrunkingSystemKnob.KnobIndex.ToString();
                    Zone currentZone = m_lstAllZone.Find(z => z.ID == zoneID);
                    checkInfo.ErrorText = string.Format(CheckErrorMsgText.C3, currentZone.ZoneNo, knobIndex, removeGroupNum);
                    lstErrorInfo.Add(checkInfo);
                }
            }

            // Reflects all entries in the list, including those from checks that ran earlier.
            if (lstErrorInfo.Count > 0)
                return false;

            return true;
        }

        /// <summary>
        /// 检查multichannel scan
        /// </summary>
        /// <param name="lstErrorInfo"></param>
        /// <returns></returns>
        public bool CheckMultiChannelScan(ref List<CheckErrorStruct> lstErrorInfo)
        {
            // Public, unlike most of the other checks, and so callable on its own. It loads the
            // data first when nothing is loaded.
            if (m_db == null)
            {
                initData();
            }

            foreach (MultiChannelScan multiChannelScan in m_lstMultiChannelScan)
            {
                // The receiving mode at the scan's zone and knob decides which scan kind is
                // reported. A matching mode is expected to exist, because its CurrentMode is read
                // right away.
                ReceivingMode receivingMode = m_lstAllReceivingMode.Find(m => m.ZoneID == multiChannelScan.ZoneID && m.KnobIndex == multiChannelScan.KnobIndex);
                string scanType = ParameterType.NormalScan;
                string scanName = "Normal Scan";
                // Maps the receiving mode to a parameter type and a display name. A mode that
                // matches none of the three cases keeps the normal-scan defaults set just above.
                switch ((RecevingType)receivingMode.CurrentMode)
                {
                    case RecevingType.NormalScan:
                        scanType = ParameterType.NormalScan;
                        scanName = "Normal Scan";
                        break;
                    case RecevingType.PriorityType:
                        scanType = ParameterType.PriorityScan;
                        scanName = "Priority Scan";
                        break;
                    case RecevingType.SilentType:
                        scanType = ParameterType.SilentScan;
                        scanName = "Silent Scan";
                        break;
                }

                // The scan's channel list is matched on the same ZoneID and KnobIndex as the scan.
                // An empty list is error E1, and only in that case is the per-channel E2 check
                // skipped.
                List<MultiCHScanList> multiCHScanLists = m_lstMultiCHScanList.FindAll(f => f.ZoneID == multiChannelScan.ZoneID && f.KnobIndex == multiChannelScan.KnobIndex);
                if (multiCHScanLists == null || multiCHScanLists.Count <= 0)
                {
                    CheckErrorStruct checkInfo = new CheckErrorStruct();
                    checkInfo.CheckErrorCode = ErrorCode.E1;
                    checkInfo.CheckParameterType = scanType;
                    checkInfo.CheckParameterName = ParameterName.ScanList;
                    string zoneID = multiChannelScan.ZoneID;
                    string knobIndex = multiChannelScan.KnobIndex.ToString();
                    Zone currentZone = m_lstAllZone.Find(z => z.ID == zoneID);
                    checkInfo.ErrorText = string.Format(CheckErrorMsgText.E1, currentZone.ZoneNo, knobIndex, scanName);
                    lstErrorInfo.Add(checkInfo);
                }
                else
                {
                    // Counts scan-list entries whose channel no longer belongs to any knob. For
                    // example, a list of four channels where one ChannelID appears in neither knob
                    // list gives emptyNum 1, and that count goes into the E2 message.
                    int emptyNum = 0;
                    foreach (MultiCHScanList multiCHScanList in multiCHScanLists)
                    {
                        // A scanned channel is valid if either a single or an advanced
                        // conventional knob uses its ChannelID. Trunking knobs are not searched.
                        List<SingleConvCHKnob> singleConvCHKnobs = m_lstSingleConvCHKnob.FindAll(f => f.ChannelID == multiCHScanList.ChannelID);
                        List<AdvancedConvCHKnob> advancedConvCHKnobs = m_lstAdvancedConvCHKnob.FindAll(f => f.ChannelID == multiCHScanList.ChannelID);

                        // Both lists have to come back empty for the entry to count. FindAll never
                        // returns null, so the null tests do not change the outcome.
                        if ((singleConvCHKnobs == null || singleConvCHKnobs.Count <= 0) && (advancedConvCHKnobs == null || advancedConvCHKnobs.Count <= 0))
                        {
                            emptyNum++;
                        }
                    }
                    if (emptyNum > 0)
                    {
                        CheckErrorStruct checkInfo = new CheckErrorStruct();
                        checkInfo.CheckErrorCode = ErrorCode.E2;
                        checkInfo.CheckParameterType = scanType;
                        checkInfo.CheckParameterName = ParameterName.ScanList;
                        string zoneID = multiChannelScan.ZoneID;
                        string knobIndex = multiChannelScan.KnobIndex.ToString();
                        Zone currentZone = m_lstAllZone.Find(z => z.ID == zoneID);
                        checkInfo.ErrorText = string.Format(CheckErrorMsgText.E2, currentZone.ZoneNo, knobIndex, emptyNum, scanName);
                        lstErrorInfo.Add(checkInfo);
                    }
                }
                // The first priority channel is checked only when the scan's PriorityScanType is
                // FirstChannel. This check runs whether or not E1 or E2 was reported.
                if (multiChannelScan.PriorityScanType == (int)PrioritySendType.FirstChannel)
                {
                    // Uses the same rule as the scan-list entries: the FirstPriorityCH channel
                    // must belong to a single or an advanced conventional knob, otherwise E3 is
                    // added.
                    List<SingleConvCHKnob> singleConvCHKnobs = m_lstSingleConvCHKnob.FindAll(f => f.ChannelID == multiChannelScan.FirstPriorityCH);
                    List<AdvancedConvCHKnob> advancedConvCHKnobs = m_lstAdvancedConvCHKnob.FindAll(f => f.ChannelID == multiChannelScan.FirstPriorityCH);
                    if ((singleConvCHKnobs == null || singleConvCHKnobs.Count <= 0) && (advancedConvCHKnobs == null || advancedConvCHKnobs.Count <= 0))
                    {
                        CheckErrorStruct checkInfo = new CheckErrorStruct();
                        checkInfo.CheckErrorCode = ErrorCode.E3;
                        checkInfo.CheckParameterType = scanType;
                        checkInfo.CheckParameterName = ParameterName.ScanList;
                        string zoneID = multiChannelScan.ZoneID;
                        string knobIndex = multiChannelScan.KnobIndex.ToString();
                        Zone currentZone = m_lstAllZone.Find(z => z.ID == zoneID);
                        checkInfo.ErrorText = string.Format(CheckErrorMsgText.E3, currentZone.ZoneNo, knobIndex, scanName);
                        lstErrorInfo.Add(checkInfo);
                    }
                }
            }



            if (lstErrorInfo.Count > 0)
                return false;

            return true;

        }

        /// <summary>
        /// 检查单频点设置
        /// </summary>
        /// <param name="lstErrorInfo"></param>
        /// <returns></returns>
        private bool CheckSingleConventionCH(ref List<CheckErrorStruct> lstErrorInfo)
        {
            if (m_db == null)
            {
                initData();
            }

            // A null or empty single-knob list adds nothing.
            if (m_lstSingleConvCHKnob != null && m_lstSingleConvCHKnob.Count > 0)
            {
                foreach (SingleConvCHKnob singleConvCHKnob in m_lstSingleConvCHKnob)
                {
                    // The zone and receiving mode are fetched once per knob. They supply ZoneNo,
                    // ChannelName and CurrentMode for every message this knob can produce.
                    Zone z = m_lstAllZone.Find(z1 => z1.ID == singleConvCHKnob.ZoneID);
                    ReceivingMode r = m_lstAllReceivingMode.Find(r1 => r1.ZoneID == singleConvCHKnob.ZoneID && r1.KnobIndex == singleConvCHKnob.KnobIndex);

                    //--frequency
                    if (m_lstConvFreq == null || m_lstConvFreq.Count <= 0)
                    {
                        CheckErrorStruct checkInfo = new CheckErrorStruct();
                        checkInfo.CheckErrorCode = ErrorCode.B1;
                        // The receiving mode's CurrentMode decides the category: CSQ is reported
                        // as a selective-call channel, and every other mode as a monitor-mode
                        // channel. The same choice is repeated for B2 and B3.
                        checkInfo.CheckParameterType = r.CurrentMode == (int)ProtocolType.CSQ ? ParameterType.SelectiveCallCH : ParameterType.MonitorModeCH;
                        checkInfo.CheckParameterName = ParameterName.CHFrequency;
                        checkInfo.ErrorText = string.Format(CheckErrorMsgText.B1, z.ZoneNo, singleConvCHKnob.KnobIndex, r.ChannelName);
                        lstErrorInfo.Add(checkInfo);
                    }
                    else
                    {
                        // B1 when the knob's ConvFreqID matches no loaded frequency. Both branches
                        // build the same B1 entry, so an empty frequency list fails every knob.
                        if (!m_lstConvFreq.Exists(f => f.FreqID == singleConvCHKnob.ConvFreqID))
                        {
                            CheckErrorStruct checkInfo = new CheckErrorStruct();
                            checkInfo.CheckErrorCode = ErrorCode.B1;
                            checkInfo.CheckParameterType = r.CurrentMode == (int)ProtocolType.CSQ ? ParameterType.SelectiveCallCH : ParameterType.MonitorModeCH;
                            checkInfo.CheckParameterName = ParameterName.CHFrequency;
                            checkInfo.ErrorText = string.Format(CheckErrorMsgText.B1, z.ZoneNo, singleConvCHKnob.KnobIndex, r.ChannelName);
                            lstErrorInfo.Add(checkInfo);
                        }
                    }


                    //--protocol setting
                    if (singleConvCHKnob.ProtocolSettingID != "0000000000000000")
                    {
                        // Reached only for knobs whose ProtocolSettingID differs from the sentinel
                        // ID. A knob carrying the sentinel needs no protocol setting row and
                        // cannot raise B2.
                        if (m_lstAllProtocolSetting == null || m_lstAllProtocolSetting.Count <= 0)
                        {
                            CheckErrorStruct checkInfo = new CheckErrorStruct();
                            checkInfo.CheckErrorCode = ErrorCode.B2;
                            checkInfo.CheckParameterType = r.CurrentMode == (int)ProtocolType.CSQ ? ParameterType.SelectiveCallCH : ParameterType.MonitorModeCH;
                            checkInfo.CheckParameterName = ParameterName.ProtocolSetting;
                            checkInfo.ErrorText = string.Format(CheckErrorMsgText.B2, z.ZoneNo, singleConvCHKnob.KnobIndex, r.ChannelName);
                            lstErrorInfo.Add(checkInfo);
                        }
                        else
                        {
                            if (!m_lstAllProtocolSetting.Exists(p => p.ID == singleConvCHKnob.ProtocolSettingID))
                            {
                                CheckErrorStruct checkInfo = new CheckErrorStruct();
                                checkInfo.CheckErrorCode = ErrorCode.B2;
                                checkInfo.CheckParameterType = r.CurrentMode == (int)ProtocolType.CSQ ? ParameterType.SelectiveCallCH : ParameterType.MonitorModeCH;
                                checkInfo.CheckParameterName = ParameterName.ProtocolSetting;
                                checkInfo.ErrorText = string.Format(CheckErrorMsgText.B2, z.ZoneNo, singleConvCHKnob.KnobIndex, r.ChannelName);
                                lstErrorInfo.Add(checkInfo);
                            }
                        }
                    }


                    //--talk groups
                    DataRow[] rows = m_tabChannelGroup.Select(string.Format("ChannelID='{0}'", singleConvCHKnob.ChannelID));
                    if (m_tabChannelGroup != null && m_tabChannelGroup.Rows.Count >= 0)
                    {
                        // Counts channel-group rows that point to groups missing from
                        // m_lstAllGroup. Any count above zero adds a single B3 entry that carries
                        // the count.
                        int removeGroupNum = 0;
                        foreach (DataRow row in rows)
                        {
                            if (!m_lstAllGroup.Exists(g => g.GroupID == row["GroupID"].ToString()))
                            {
                                removeGroupNum++;
                            }
                        }

                        if (removeGroupNum > 0)
                        {
                            CheckErrorStruct checkInfo = new CheckErrorStruct();
                            checkInfo.CheckErrorCode = ErrorCode.B3;
                            checkInfo.CheckParameterType = r.CurrentMode == (int)ProtocolType.CSQ ? ParameterType.SelectiveCallCH : ParameterType.MonitorModeCH;
                            checkInfo.CheckParameterName = ParameterName.TalkGroup;
                            checkInfo.ErrorText = string.Format(CheckErrorMsgText.B3, z.ZoneNo, singleConvCHKnob.KnobIndex, r.ChannelName, removeGroupNum);
                            lstErrorInfo.Add(checkInfo);
                        }
                    }

                }
            }

            // Unlike the other checks, this one tests for a non-zero count, which is the same
            // outcome for a list.
            if (lstErrorInfo.Count != 0)
                return false;

            return true;
        }

        /// <summary>
        /// 检查多频点设置
        /// </summary>
        /// <param name="lstErrorInfo"></param>
        /// <returns></returns>
        private bool CheckAdvancedConventionCH(ref List<CheckErrorStruct> lstErrorInfo)
        {
            if (m_db == null)
            {
                initData();
            }

            // Advanced knobs get the same frequency (B1), protocol (B2) and talk-group (B3) checks
            // as single knobs. Their category is always AdvancedConventionalCH, whatever the
            // receiving mode.
            if (m_lstAdvancedConvCHKnob != null && m_lstAdvancedConvCHKnob.Count > 0)
            {
                foreach (AdvancedConvCHKnob advConvCHKnob in m_lstAdvancedConvCHKnob)
                {
                    // As with single knobs, the zone and receiving-mode lookups only feed ZoneNo
                    // and ChannelName into the messages.
                    Zone z = m_lstAllZone.Find(z1 => z1.ID == advConvCHKnob.ZoneID);
                    ReceivingMode r = m_lstAllReceivingMode.Find(r1 => r1.ZoneID == advConvCHKnob.ZoneID && r1.KnobIndex == advConvCHKnob.KnobIndex);

                    //--frequency
                    if (m_lstConvFreq == null || m_lstConvFreq.Count <= 0)
                    {
                        CheckErrorStruct checkInfo = new CheckErrorStruct();
                        checkInfo.CheckErrorCode = ErrorCode.B1;
                        checkInfo.CheckParameterType = ParameterType.AdvancedConventionalCH;
                        checkInfo.CheckParameterName = ParameterName.CHFrequency;
                        checkInfo.ErrorText = string.Format(CheckErrorMsgText.B1, z.ZoneNo, advConvCHKnob.KnobIndex, r.ChannelName);
                        lstErrorInfo.Add(checkInfo);
                    }
                    else
                    {
                        // The advanced knob's own ConvFreqID must name a loaded frequency,
                        // otherwise B1 is added.
                        if (!m_lstConvFreq.Exists(f => f.FreqID == advConvCHKnob.ConvFreqID))
                        {
                            CheckErrorStruct checkInfo = new CheckErrorStruct();
                            checkInfo.CheckErrorCode = ErrorCode.B1;
                            checkInfo.CheckParameterType = ParameterType.AdvancedConventionalCH;
                            checkInfo.CheckParameterName = ParameterName.CHFrequency;
                            checkInfo.ErrorText = string.Format(CheckErrorMsgText.B1, z.ZoneNo, advConvCHKnob.KnobIndex, r.ChannelName);
                            lstErrorInfo.Add(checkInfo);
                        }
                    }


                    if (m_tabAdvChannelGroup != null && m_tabAdvChannelGroup.Rows.Count >= 0)
                    {
                        DataRow[] rows = m_tabAdvChannelGroup.Select(string.Format("ChannelID='{0}'", advConvCHKnob.ChannelID));
                        //--protocol setting
                        List<string> protocolSettingIds = new List<string>();
                        // Gathers the distinct protocol setting IDs across the channel's group
                        // rows, so a setting shared by several rows is tested once. For example,
                        // rows carrying IDs X, X and Y give the list X, Y.
                        foreach (DataRow row in rows)
                        {
                            string protocolSettingId = row["ProtocolSettingID"].ToString();
                            if (!protocolSettingIds.Contains(protocolSettingId))
                            {
                                protocolSettingIds.Add(protocolSettingId);
                            }
                        }
                        // Each distinct missing setting adds its own B2 entry. Two distinct
                        // unknown IDs on one channel therefore give two B2 entries with the same
                        // text.
                        foreach (string protocolSettingId in protocolSettingIds)
                        {
                            // Rows carrying the sentinel ID have no protocol setting and are
                            // skipped.
                            if (protocolSettingId != "0000000000000000")
                            {
                                if (m_lstAllProtocolSetting == null || m_lstAllProtocolSetting.Count <= 0)
                                {
                                    CheckErrorStruct checkInfo = new CheckErrorStruct();
                                    checkInfo.CheckErrorCode = ErrorCode.B2;
                                    checkInfo.CheckParameterType = ParameterType.AdvancedConventionalCH;
                                    checkInfo.CheckParameterName = ParameterName.ProtocolSetting;
                                    checkInfo.ErrorText = string.Format(CheckErrorMsgText.B2, z.ZoneNo, advConvCHKnob.KnobIndex, r.ChannelName);
                                    lstErrorInfo.Add(checkInfo);
                                }
                                else
                                {
                                    if (!m_lstAllProtocolSetting.Exists(p => p.ID == protocolSettingId))
                                    {
                                        CheckErrorStruct checkInfo = new CheckErrorStruct();
                                        checkInfo.CheckErrorCode = ErrorCode.B2;
                                        checkInfo.CheckParameterType = ParameterType.AdvancedConventionalCH;
                                        checkInfo.CheckParameterName = ParameterName.ProtocolSetting;
                                        checkInfo.ErrorText = string.Format(CheckErrorMsgText.B2, z.ZoneNo, advConvCHKnob.KnobIndex, r.ChannelName);
                                        lstErrorInfo.Add(checkInfo);
                                    }
                                }
                            }
                        }
                    }


                    //--talk groups
                    if (m_tabAdvChannelGroup != null && m_tabAdvChannelGroup.Rows.Count >= 0)
                    {
                        // Selects the same rows again for the talk-group pass. Each GroupID is
                        // checked against m_lstAllGroup and the misses are counted into one B3
                        // entry.
                        DataRow[] rows = m_tabAdvChannelGroup.Select(string.Format("ChannelID='{0}'", advConvCHKnob.ChannelID));
                        int removeGroupNum = 0;
                        foreach (DataRow row in rows)
                        {
                            // A row whose GroupID is the sentinel is counted as missing here if no
                            // loaded group has that ID, because this pass does not skip the
                            // sentinel.
                            if (!m_lstAllGroup.Exists(g => g.GroupID == row["GroupID"].ToString()))
                            {
                                removeGroupNum++;
                            }
                        }

                        if (removeGroupNum > 0)
                        {
                            CheckErrorStruct checkInfo = new CheckErrorStruct();
                            checkInfo.CheckErrorCode = ErrorCode.B3;
                            checkInfo.CheckParameterType = ParameterType.AdvancedConventionalCH;
                            checkInfo.CheckParameterName = ParameterName.TalkGroup;
                            checkInfo.ErrorText = string.Format(CheckErrorMsgText.B3, z.ZoneNo, advConvCHKnob.KnobIndex, r.ChannelName, removeGroupNum);
                            lstErrorInfo.Add(checkInfo);
                        }
                    }
                }
            }

            if (lstErrorInfo.Count != 0)
                return false;

            return true;
        }

        /// <summary>
        /// 检查协议与频率的关联
        /// </summary>
        /// <param name="lstErrorInfo"></param>
        /// <returns></returns>
        private bool CheckProtocolAndFreq(ref List<CheckErrorStruct> lstErrorInfo)
        {
            if (m_db == null)
            {
                initData();
            }

            // Compares each single knob's frequency bandwidths with the protocol its setting
            // names. This check does not look at advanced or trunking knobs.
            if (m_lstSingleConvCHKnob != null && m_lstSingleConvCHKnob.Count > 0)
            {
                foreach (SingleConvCHKnob singleConvCHKnob in m_lstSingleConvCHKnob)
                {
                    Zone z = m_lstAllZone.Find(z1 => z1.ID == singleConvCHKnob.ZoneID);
                    ReceivingMode r = m_lstAllReceivingMode.Find(r1 => r1.ZoneID == singleConvCHKnob.ZoneID && r1.KnobIndex == singleConvCHKnob.KnobIndex);
                    // A knob already flagged B1 leaves freq null, and its bandwidth rules are
                    // skipped.
                    ConventionalFreq freq = m_lstConvFreq.Find(f1 => f1.FreqID == singleConvCHKnob.ConvFreqID);
                    if (freq == null)
                        continue;
                    // The protocol is resolved from the knob's ProtocolSettingID. The sentinel ID
                    // means CSQ, a found setting gives its own type, and an unknown ID gives None.
                    ProtocolType protocolType = ProtocolType.None;
                    if (singleConvCHKnob.ProtocolSettingID == "0000000000000000")
                    {
                        protocolType = ProtocolType.CSQ;
                    }
                    else
                    {
                        ProtocolSetting protocolSetting = m_lstAllProtocolSetting.Find(p => p.ID == singleConvCHKnob.ProtocolSettingID);
                        if (protocolSetting != null)
                        {
                            // Enum.Parse on the numeric string of the stored integer yields the
                            // enum member with that value.
                            protocolType = (ProtocolType)Enum.Parse(typeof(ProtocolType), protocolSetting.ProtocolType.ToString());
                        }
                        else
                        {
                            // None matches no case in the switch below, so a knob whose setting is
                            // missing gets no bandwidth check. That knob is reported as B2
                            // elsewhere.
                            protocolType = ProtocolType.None;
                        }
                    }

                    // Protocol types without a case here, such as None, are not checked.
                    switch (protocolType)
                    {
                        case ProtocolType.DMR:
                        case ProtocolType.P25C:
                            // DMR and P25C need 25 kHz on both receive and transmit. Either
                            // direction set to anything else adds a D1 entry.
                            if (freq.RxBandWidth != (int)BandWidth.BW25K || freq.TxBandWidth != (int)BandWidth.BW25K)
                            {
                                CheckErrorStruct checkInfo = new CheckErrorStruct();
                                checkInfo.CheckErrorCode = ErrorCode.D1;
                                checkInfo.CheckParameterType = ParameterType.ConventionalFreq;
                                checkInfo.CheckParameterName = ParameterName.BandWidth;
                                checkInfo.ErrorText = string.Format(CheckErrorMsgText.D1, z.ZoneNo, singleConvCHKnob.KnobIndex, r.ChannelName);
                                lstErrorInfo.Add(checkInfo);
                            }
                            break;
                        case ProtocolType.CSQ:
                        case ProtocolType.TwoTone:
                        case ProtocolType.FiveSixTone:
                        case ProtocolType.MDC1200:
                        case ProtocolType.DVOA:
                            // The analog protocol types only need a non-zero bandwidth in each
                            // direction. A zero on either side adds D2.
                            if (freq.RxBandWidth == 0 || freq.TxBandWidth == 0)
                            {
                                CheckErrorStruct checkInfo = new CheckErrorStruct();
                                checkInfo.CheckErrorCode = ErrorCode.D2;
                                checkInfo.CheckParameterType = ParameterType.ConventionalFreq;
                                checkInfo.CheckParameterName = ParameterName.BandWidth;
                                checkInfo.ErrorText = string.Format(CheckErrorMsgText.D2, z.ZoneNo, singleConvCHKnob.KnobIndex, r.ChannelName);
                                lstErrorInfo.Add(checkInfo);
                            }
                            break;
                    }
                }
            }

            if (lstErrorInfo.Count != 0)
                return false;

            return true;
        }

        /// <summary>
        /// 检查单频点的talk group中的成员电话号码是否存在
        /// </summary>
        /// <param name="lstErrorInfo"></param>
        /// <returns></returns>
        private bool CheckSingleConvCHGroups(ref List<CheckErrorStruct> lstErrorInfo)
        {
            if (m_db == null)
            {
                initData();
            }

            // Distinct IDs of every group linked to a single conventional, advanced conventional
            // or P25 trunking channel. The List.Contains checks keep each ID only once.
            List<string> lstAllGroupIDs = new List<string>();

            foreach (SingleConvCHKnob singleConvCHKnob in m_lstSingleConvCHKnob)
            {
                // Single knobs carrying the sentinel protocol ID contribute no groups to the
                // collection.
                string protocolNoneId = "0000000000000000";
                if (singleConvCHKnob.ProtocolSettingID != protocolNoneId)
                {
                    if (m_tabChannelGroup != null || m_tabChannelGroup.Rows.Count > 0)
                    {
                        // Takes each linked group of a single knob with a real protocol setting.
                        DataRow[] rows = m_tabChannelGroup.Select(string.Format("ChannelID='{0}'", singleConvCHKnob.ChannelID));
                        foreach (DataRow row in rows)
                        {
                            if (!lstAllGroupIDs.Contains(row["GroupID"].ToString()))
                                lstAllGroupIDs.Add(row["GroupID"].ToString());
                        }
                    }
                }
            }

            string groupNoneID = "0000000000000000";
            foreach (AdvancedConvCHKnob advChKnob in m_lstAdvancedConvCHKnob)
            {
                if (m_tabAdvChannelGroup != null || m_tabAdvChannelGroup.Rows.Count > 0)
                {
                    DataRow[] rows = m_tabAdvChannelGroup.Select(string.Format("ChannelID ='{0}'", advChKnob.ChannelID));
                    foreach (DataRow row in rows)
                    {
                        string groupID = row["GroupID"].ToString();
                        // Advanced rows whose GroupID is the sentinel are left out. Only advanced
                        // channels apply this filter; the single and trunking passes take every
                        // linked GroupID.
                        if (groupID != groupNoneID)
                        {
                            if (!lstAllGroupIDs.Contains(groupID))
                                lstAllGroupIDs.Add(row["GroupID"].ToString());
                        }
                    }
                }
            }

            foreach (P25TrunkingSystemKnob p25TrunkingKnob in m_P25TrunkingSystemKnobLst)
            {
                if (m_tabChannelGroup != null || m_tabChannelGroup.Rows.Count > 0)
                {
                    // All groups on trunking channels are collected, whatever their protocol
                    // settings.
                    DataRow[] rows = m_tabChannelGroup.Select(string.Format("ChannelID ='{0}'", p25TrunkingKnob.ChannelID));
                    foreach (DataRow row in rows)
                    {
                        if (!lstAllGroupIDs.Contains(row["GroupID"].ToString()))
                            lstAllGroupIDs.Add(row["GroupID"].ToString());
                    }
                }
            }

            // Collects, without duplicates, the IDs of collected groups for which
            // GetAllMembersByGroupID finds no existing member. A group whose member rows all point
            // to deleted members counts as empty.
            List<string> lstNoMemberGroupIDs = new List<string>();
            foreach (string groupID in lstAllGroupIDs)
            {
                List<Member> lstMembers = GetAllMembersByGroupID(groupID);
                if (lstMembers == null || lstMembers.Count == 0)
                {
                    if (!lstNoMemberGroupIDs.Contains(groupID))
                    {
                        lstNoMemberGroupIDs.Add(groupID);

                    }
                }
            }

            // The result reflects the shared list, including entries added by earlier checks.
            if (lstErrorInfo.Count > 0)
                return false;

            return true;
        }

        /// <summary>
        /// 根据groupID获得成员
        /// </summary>
        /// <param name="groupID"></param>
        /// <returns></returns>
        private List<Member> GetAllMembersByGroupID(string groupID)
        {
            if (m_db == null)
            {
                initData();
            }

            // Always returns a list, never null. An unknown or unlinked group ID gives an empty
            // list.
            List<Member> lstMembers = new List<Member>();

            // Finds the group's rows in the group-member link table by GroupID.
            DataRow[] rowGroupMembers = m_tabAllGroupMembers.Select(string.Format("GroupID='{0}'", groupID));
            if (rowGroupMembers.Length > 0)
            {
                foreach (DataRow rowGM in rowGroupMembers)
                {
                    // Turns each link row into its Member. Rows whose MemberID has no loaded
                    // member are dropped, so three link rows with one deleted member return two
                    // members. Repeated link rows return the same member more than once.
                    Member m = m_listAllMember.Find(m2 => m2.ID == rowGM["MemberID"].ToString());
                    if (m != null)
                        lstMembers.Add(m);
                }
            }

            // Callers iterate the result directly, which works because it is never null.
            return lstMembers;
        }

        /// <summary>
        /// 检查talk group中的成员电话号码是否存在
        /// </summary>
        /// <param name="lstErrorInfo"></param>
        /// <returns></returns>
        private bool CheckGroupMemberAddress(ref List<CheckErrorStruct> lstErrorInfo)
        {
            if (m_db == null)
            {
                initData();
            }

            // Each dictionary is keyed by group or member ID, so a group or member reached through
            // several knobs is recorded once per protocol. The group dictionaries keep the group
            // entity only for naming it in the messages.
            Dictionary<string, Group> dicTwoToneNoAddressGroups = new Dictionary<string, Group>();//--符合TwoTone协议的组的Address为空的，如果是CSQ则不必检查，如果是CSQ则电台的Address可以为空
            Dictionary<string, Group> dicFiveSixToneNoAddressGroups = new Dictionary<string, Group>();
            Dictionary<string, Group> dicDMRNoAddressGroups = new Dictionary<string, Group>();
            Dictionary<string, Group> dicMDC1200NoAddressGroups = new Dictionary<string, Group>();
            Dictionary<string, Group> dicDVOANoAddressGroups = new Dictionary<string, Group>();
            Dictionary<string, Group> dicP25CNoAddressGroups = new Dictionary<string, Group>();
            Dictionary<string, Group> dicP25TNoAddressGroups = new Dictionary<string, Group>();

            // Per-protocol members that have no non-empty address for that protocol, filled while
            // the groups' members are walked below. There is none for the tone protocols, whose
            // members are not checked.
            Dictionary<string, Member> dicMDC1200NoAddressMembers = new Dictionary<string, Member>();
            Dictionary<string, Member> dicDMRNoAddressMembers = new Dictionary<string, Member>();
            Dictionary<string, Member> dicDVOANoAddressMembers = new Dictionary<string, Member>();
            Dictionary<string, Member> dicP25CNoAddressMembers = new Dictionary<string, Member>();
            Dictionary<string, Member> dicP25TNoAddressMembers = new Dictionary<string, Member>();

            //----单频点
            foreach (SingleConvCHKnob singleConvCHKnob in m_lstSingleConvCHKnob)
            {
                // Resolves the single knob's protocol the same way CheckProtocolAndFreq does. The
                // sentinel ID means CSQ, a found setting gives its type, and an unknown ID gives
                // None.
                ProtocolType protocolType = ProtocolType.None;
                if (singleConvCHKnob.ProtocolSettingID == "0000000000000000")
                {
                    protocolType = ProtocolType.CSQ;
                }
                else
                {
                    ProtocolSetting protocolSetting = m_lstAllProtocolSetting.Find(p => p.ID == singleConvCHKnob.ProtocolSettingID);
                    if (protocolSetting != null)
                    {
                        protocolType = (ProtocolType)Enum.Parse(typeof(ProtocolType), protocolSetting.ProtocolType.ToString());
                    }
                    else
                    {
                        protocolType = ProtocolType.None;
                    }
                }

                // CSQ channels are skipped, so their groups and members need no address. A knob
                // resolved to None still walks its groups, but no switch case records anything for
                // it.
                if (protocolType != ProtocolType.CSQ)
                {
                    DataRow[] rows = m_tabChannelGroup.Select(string.Format("ChannelID='{0}'", singleConvCHKnob.ChannelID));
                    foreach (DataRow row in rows)
                    {
                        string groupID = row["GroupID"].ToString();
                        // A group is addressed for this protocol only if an address row exists for
                        // the pair GroupID and protocol and its Address is not null or empty.
                        GroupAddress groupAddress = m_lstAllGroupAddress.Find(ga => ga.GroupID == groupID && ga.Protocoltype == protocolType);
                        if (groupAddress == null || string.IsNullOrEmpty(groupAddress.Address))
                        {
                            switch (protocolType)
                            {
                                case ProtocolType.TwoTone:
                                    if (!dicTwoToneNoAddressGroups.ContainsKey(groupID))
                                    {
                                        // Find can return null when no group entity has this ID.
                                        // The null is stored anyway, and the message code later
                                        // prints the ID in its place.
                                        dicTwoToneNoAddressGroups.Add(groupID, m_lstAllGroupEntity.Find(g => g.GroupID == groupID));
                                    }
                                    break;
                                case ProtocolType.FiveSixTone:
                                    if (!dicFiveSixToneNoAddressGroups.ContainsKey(groupID))
                                    {
                                        dicFiveSixToneNoAddressGroups.Add(groupID, m_lstAllGroupEntity.Find(g => g.GroupID == groupID));
                                    }
                                    break;
                                case ProtocolType.DMR:
                                    if (!dicDMRNoAddressGroups.ContainsKey(groupID))
                                    {
                                        dicDMRNoAddressGroups.Add(groupID,m_lstAllGroupEntity.Find(g => g.GroupID == groupID));
                                    }
                                    break;
                                case ProtocolType.MDC1200:
                                    if (!dicMDC1200NoAddressGroups.ContainsKey(groupID))
                                    {
                                        dicMDC1200NoAddressGroups.Add(groupID,m_lstAllGroupEntity.Find(g => g.GroupID == groupID));
                                    }
                                    break;
                                case ProtocolType.DVOA:
                                    if (!dicDVOANoAddressGroups.ContainsKey(groupID))
                                    {
                                        dicDVOANoAddressGroups.Add(groupID,m_lstAllGroupEntity.Find(g => g.GroupID == groupID));
                                    }
                                    break;
                                case ProtocolType.P25C:
                                    if (!dicP25CNoAddressGroups.ContainsKey(groupID))
                                    {
                                        dicP25CNoAddressGroups.Add(groupID, m_lstAllGroupEntity.Find(g => g.GroupID == groupID));
                                    }
                                    break;
                            }
                        }

                        // Members are checked only for the non-tone protocols. For TwoTone and
                        // FiveSixTone, only the group needs an address.
                        if (protocolType != ProtocolType.TwoTone && protocolType != ProtocolType.FiveSixTone)
                        {
                            List<Member> members = GetAllMembersByGroupID(groupID);
                            foreach (Member member in members)
                            {
                                // Each member needs its own address row for the same protocol as
                                // the channel. Members found through several groups are recorded
                                // once in each protocol's dictionary.
                                MemberAddress memberAddress = m_lstAllMemberAddress.Find(ma => ma.MemberID == member.ID && ma.Protocoltype == protocolType);
                                if (memberAddress == null || string.IsNullOrEmpty(memberAddress.Address))
                                {
                                    switch (protocolType)
                                    {
                                        case ProtocolType.DMR:
                                            if (!dicDMRNoAddressMembers.ContainsKey(member.ID))
                                            {
                                                dicDMRNoAddressMembers.Add(member.ID, member);
                                            }
                                            break;
                                        case ProtocolType.MDC1200:
                                            if (!dicMDC1200NoAddressMembers.ContainsKey(member.ID))
                                            {
                                                dicMDC1200NoAddressMembers.Add(member.ID, member);
                                            }
                                            break;
                                        case ProtocolType.DVOA:
                                            if (!dicDVOANoAddressMembers.ContainsKey(member.ID))
                                            {
                                                dicDVOANoAddressMembers.Add(member.ID, member);
                                            }
                                            break;
                                        case ProtocolType.P25C:
                                            if (!dicP25CNoAddressMembers.ContainsKey(member.ID))
                                            {
                                                dicP25CNoAddressMembers.Add(member.ID, member);
                                            }
                                            break;
                                    }
                                }
                            }
                        }
                    }
                }
            }

            //---多频点
            string noneGroupID = "0000000000000000";
            foreach (AdvancedConvCHKnob advConvCHKnob in m_lstAdvancedConvCHKnob)
            {
                // Unlike the single-channel pass, an advanced channel resolves its protocol
                // separately for each group row, because each row carries its own
                // ProtocolSettingID.
                if (m_tabAdvChannelGroup != null && m_tabAdvChannelGroup.Rows.Count > 0)
                {
                    DataRow[] rows = m_tabAdvChannelGroup.Select(string.Format("ChannelID='{0}'", advConvCHKnob.ChannelID));
                    foreach (DataRow row in rows)
                    {
                        ProtocolType protocolType = ProtocolType.None;
                        // The row's ProtocolSettingID goes through the same resolution as a single
                        // knob's: the sentinel ID means CSQ, a found setting gives its type, and
                        // an unknown ID gives None.
                        string protocolSettingId = row["ProtocolSettingID"].ToString();
                        if (protocolSettingId == "0000000000000000")
                        {
                            protocolType = ProtocolType.CSQ;
                        }
                        else
                        {
                            ProtocolSetting protocolSetting = m_lstAllProtocolSetting.Find(p => p.ID == protocolSettingId);
                            if (protocolSetting != null)
                            {
                                protocolType = (ProtocolType)Enum.Parse(typeof(ProtocolType), protocolSetting.ProtocolType.ToString());
                            }
                            else
                            {
                                protocolType = ProtocolType.None;
                            }
                        }

                        string groupID = row["GroupID"].ToString();
                        // Rows with the sentinel GroupID, or with a CSQ protocol, need no address
                        // and are skipped.
                        if (groupID != noneGroupID && protocolType != ProtocolType.CSQ)
                        {
                            // The group-address rule is the same as for single knobs, but keyed on
                            // this row's protocol. One group can therefore land in several
                            // protocol dictionaries when different channels use it under different
                            // protocols.
                            GroupAddress groupAddress = m_lstAllGroupAddress.Find(ga => ga.GroupID == groupID && ga.Protocoltype == protocolType);
                            if (groupAddress == null || string.IsNullOrEmpty(groupAddress.Address))
                            {
                                switch (protocolType)
                                {
                                    case ProtocolType.TwoTone:
                                        if (!dicTwoToneNoAddressGroups.ContainsKey(groupID))
                                        {
                                            dicTwoToneNoAddressGroups.Add(groupID, m_lstAllGroupEntity.Find(g => g.GroupID == groupID));
                                        }
                                        break;
                                    case ProtocolType.FiveSixTone:
                                        if (!dicFiveSixToneNoAddressGroups.ContainsKey(groupID))
                                        {
                                            dicFiveSixToneNoAddressGroups.Add(groupID, m_lstAllGroupEntity.Find(g => g.GroupID == groupID));
                                        }
                                        break;
                                    case ProtocolType.DMR:
                                        if (!dicDMRNoAddressGroups.ContainsKey(groupID))
                                        {
                                            dicDMRNoAddressGroups.Add(groupID, m_lstAllGroupEntity.Find(g => g.GroupID == groupID));
                                        }
                                        break;
                                    case ProtocolType.MDC1200:
                                        if (!dicMDC1200NoAddressGroups.ContainsKey(groupID))
                                        {
                                            dicMDC1200NoAddressGroups.Add(groupID, m_lstAllGroupEntity.Find(g => g.GroupID == groupID));
                                        }
                                        break;
                                    case ProtocolType.DVOA:
                                        if (!dicDVOANoAddressGroups.ContainsKey(groupID))
                                        {
                                            dicDVOANoAddressGroups.Add(groupID, m_lstAllGroupEntity.Find(g => g.GroupID == groupID));
                                        }
                                        break;
                                    case ProtocolType.P25C:
                                        if (!dicP25CNoAddressGroups.ContainsKey(groupID))
                                        {
                                            dicP25CNoAddressGroups.Add(groupID, m_lstAllGroupEntity.Find(g => g.GroupID == groupID));
                                        }
                                        break;
                                }
                            }

                            // Again only the non-tone protocols need member addresses.
                            if (protocolType != ProtocolType.TwoTone && protocolType != ProtocolType.FiveSixTone)
                            {
                                List<Member> members = GetAllMembersByGroupID(groupID);
                                foreach (Member member in members)
                                {
                                    MemberAddress memberAddress = m_lstAllMemberAddress.Find(ma => ma.MemberID == member.ID && ma.Protocoltype == protocolType);
                                    if (memberAddress == null || string.IsNullOrEmpty(memberAddress.Address))
                                    {
                                        switch (protocolType)
                                        {
                                            case ProtocolType.DMR:
                                                if (!dicDMRNoAddressMembers.ContainsKey(member.ID))
                                                {
                                                    dicDMRNoAddressMembers.Add(member.ID, member);
                                                }
                                                break;
                                            case ProtocolType.MDC1200:
                                                if (!dicMDC1200NoAddressMembers.ContainsKey(member.ID))
                                                {
                                                    dicMDC1200NoAddressMembers.Add(member.ID, member);
                                                }
                                                break;
                                            case ProtocolType.DVOA:
                                                if (!dicDVOANoAddressMembers.ContainsKey(member.ID))
                                                {
                                                    dicDVOANoAddressMembers.Add(member.ID, member);
                                                }
                                                break;
                                            case ProtocolType.P25C:
                                                if (!dicP25CNoAddressMembers.ContainsKey(member.ID))
                                                {
                                                    dicP25CNoAddressMembers.Add(member.ID, member);
                                                }
                                                break;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }       
            }

            //---P25Trunking的通用组
            foreach (P25TrunkingSystemKnob p25TrunkingKnob in m_P25TrunkingSystemKnobLst)
            {
                // Every group on a trunking knob's channel must have a P25T address. There is no
                // sentinel or protocol-setting filter in this pass.
                DataRow[] rows = m_tabChannelGroup.Select(string.Format("ChannelID='{0}'", p25TrunkingKnob.ChannelID));
                foreach (DataRow row in rows)
                {
                    string groupID = row["GroupID"].ToString();
                    // The protocol is fixed to P25T here rather than resolved from a setting.
                    GroupAddress groupAddress = m_lstAllGroupAddress.Find(ga => ga.GroupID == groupID && ga.Protocoltype == ProtocolType.P25T);
                    if (groupAddress == null || string.IsNullOrEmpty(groupAddress.Address))
                    {
                        if (!dicP25TNoAddressGroups.ContainsKey(groupID))
                        {
                            dicP25TNoAddressGroups.Add(groupID, m_lstAllGroupEntity.Find(g => g.GroupID == groupID));
                        }
                    }

                    // All members of trunking groups need a P25T address. Missing ones go into the
                    // P25T member dictionary.
                    List<Member> members = GetAllMembersByGroupID(groupID);
                    foreach (Member member in members)
                    {
                        MemberAddress memberAddress = m_lstAllMemberAddress.Find(ma => ma.MemberID == member.ID && ma.Protocoltype == ProtocolType.P25T);
                        if (memberAddress == null || string.IsNullOrEmpty(memberAddress.Address))
                        {
                            if (!dicP25TNoAddressMembers.ContainsKey(member.ID))
                            {
                                dicP25TNoAddressMembers.Add(member.ID, member);
                            }
                        }
                    }
                }
            }

            // Each protocol with at least one unaddressed group gets exactly one G1 entry, listing
            // how many groups and their names. For example, group A plus an ID g2 with no entity
            // give the count 2 and the text "A,g2".
            if (dicTwoToneNoAddressGroups.Count > 0)
            {
                string groupNames = "";
                foreach (var item in dicTwoToneNoAddressGroups)
                {
                    // A group ID with no loaded entity was stored as null, so its ID is listed
                    // instead of a name.
                    Group g = item.Value as Group;
                    groupNames += (g != null ? g.GroupName : item.Key) + ",";
                }
                // Strips the comma left after the last name.
                groupNames = groupNames.TrimEnd(',');
                CheckErrorStruct checkInfo = new CheckErrorStruct();
                checkInfo.CheckErrorCode = ErrorCode.G1;
                checkInfo.CheckParameterType = ParameterType.GroupMemberAddress;
                checkInfo.CheckParameterName = ParameterName.GroupAddress;
                // The message gets the protocol's display text from Common.GetProtocol, plus the
                // count and the joined names.
                checkInfo.ErrorText = string.Format(CheckErrorMsgText.G1, Common.GetProtocol((int)ProtocolType.TwoTone), dicTwoToneNoAddressGroups.Count, groupNames);
                lstErrorInfo.Add(checkInfo);
            }

            // The same reporting pattern repeats for FiveSixTone. The code stays G1, and only the
            // protocol text, count and names differ.
            if (dicFiveSixToneNoAddressGroups.Count > 0)
            {
                string groupNames = "";
                foreach (var item in dicFiveSixToneNoAddressGroups)
                {
                    Group g = item.Value as Group;
                    groupNames += (g != null ? g.GroupName : item.Key) + ",";
                }
                groupNames = groupNames.TrimEnd(',');
                CheckErrorStruct checkInfo = new CheckErrorStruct();
                checkInfo.CheckErrorCode = ErrorCode.G1;
                checkInfo.CheckParameterType = ParameterType.GroupMemberAddress;
                checkInfo.CheckParameterName = ParameterName.GroupAddress;
                checkInfo.ErrorText = string.Format(CheckErrorMsgText.G1, Common.GetProtocol((int)ProtocolType.FiveSixTone), dicFiveSixToneNoAddressGroups.Count, groupNames);
                lstErrorInfo.Add(checkInfo);
            }

            // DMR groups missing a DMR address are reported with the same G1 pattern.
            if (dicDMRNoAddressGroups.Count > 0)
            {
                string groupNames = "";
                foreach (var item in dicDMRNoAddressGroups)
                {
                    Group g = item.Value as Group;
                    groupNames += (g != null ? g.GroupName : item.Key) + ",";
                }
                groupNames = groupNames.TrimEnd(',');
                CheckErrorStruct checkInfo = new CheckErrorStruct();
                checkInfo.CheckErrorCode = ErrorCode.G1;
                checkInfo.CheckParameterType = ParameterType.GroupMemberAddress;
                checkInfo.CheckParameterName = ParameterName.GroupAddress;
                checkInfo.ErrorText = string.Format(CheckErrorMsgText.G1, Common.GetProtocol((int)ProtocolType.DMR), dicDMRNoAddressGroups.Count, groupNames);
                lstErrorInfo.Add(checkInfo);
            }

            // MDC1200 groups missing an address are reported with the same pattern.
            if (dicMDC1200NoAddressGroups.Count > 0)
            {
                string groupNames = "";
                foreach (var item in dicMDC1200NoAddressGroups)
                {
                    Group g = item.Value as Group;
                    groupNames += (g != null ? g.GroupName : item.Key) + ",";
                }
                groupNames = groupNames.TrimEnd(',');
                CheckErrorStruct checkInfo = new CheckErrorStruct();
                checkInfo.CheckErrorCode = ErrorCode.G1;
                checkInfo.CheckParameterType = ParameterType.GroupMemberAddress;
                checkInfo.CheckParameterName = ParameterName.GroupAddress;
                checkInfo.ErrorText = string.Format(CheckErrorMsgText.G1, Common.GetProtocol((int)ProtocolType.MDC1200), dicMDC1200NoAddressGroups.Count, groupNames);
                lstErrorInfo.Add(checkInfo);
            }

            // DVOA groups missing an address are reported with the same pattern.
            if (dicDVOANoAddressGroups.Count > 0)
            {
                string groupNames = "";
                foreach (var item in dicDVOANoAddressGroups)
                {
                    Group g = item.Value as Group;
                    groupNames += (g != null ? g.GroupName : item.Key) + ",";
                }
                groupNames = groupNames.TrimEnd(',');
                CheckErrorStruct checkInfo = new CheckErrorStruct();
                checkInfo.CheckErrorCode = ErrorCode.G1;
                checkInfo.CheckParameterType = ParameterType.GroupMemberAddress;
                checkInfo.CheckParameterName = ParameterName.GroupAddress;
                checkInfo.ErrorText = string.Format(CheckErrorMsgText.G1, Common.GetProtocol((int)ProtocolType.DVOA), dicDVOANoAddressGroups.Count, groupNames);
                lstErrorInfo.Add(checkInfo);
            }

            // P25C groups missing an address are reported with the same pattern.
            if (dicP25CNoAddressGroups.Count > 0)
            {
                string groupNames = "";
                foreach (var item in dicP25CNoAddressGroups)
                {
                    Group g = item.Value as Group;
                    groupNames += (g != null ? g.GroupName : item.Key) + ",";
                }
                groupNames = groupNames.TrimEnd(',');
                CheckErrorStruct checkInfo = new CheckErrorStruct();
                checkInfo.CheckErrorCode = ErrorCode.G1;
                checkInfo.CheckParameterType = ParameterType.GroupMemberAddress;
                checkInfo.CheckParameterName = ParameterName.GroupAddress;
                checkInfo.ErrorText = string.Format(CheckErrorMsgText.G1, Common.GetProtocol((int)ProtocolType.P25C), dicP25CNoAddressGroups.Count, groupNames);
                lstErrorInfo.Add(checkInfo);
            }

            // P25T groups come only from the trunking pass above and are reported with the same G1
            // pattern.
            if (dicP25TNoAddressGroups.Count > 0)
            {
                string groupNames = "";
                foreach (var item in dicP25TNoAddressGroups)
                {
                    Group g = item.Value as Group;
                    groupNames += (g != null ? g.GroupName : item.Key) + ",";
                }
                groupNames = groupNames.TrimEnd(',');
                CheckErrorStruct checkInfo = new CheckErrorStruct();
                checkInfo.CheckErrorCode = ErrorCode.G1;
                checkInfo.CheckParameterType = ParameterType.GroupMemberAddress;
                checkInfo.CheckParameterName = ParameterName.GroupAddress;
                checkInfo.ErrorText = string.Format(CheckErrorMsgText.G1, Common.GetProtocol((int)ProtocolType.P25T), dicP25TNoAddressGroups.Count, groupNames);
                lstErrorInfo.Add(checkInfo);
            }

            // False whenever the shared list holds any entry, whether it came from this check or
            // from an earlier one.
            if (lstErrorInfo.Count != 0)
                return false;

            return true;
        }

        /// <summary>
        /// 根据索引获得紧急呼叫类型文本
        /// </summary>
        /// <param name="index"></param>
        /// <returns></returns>
        private string GetEmgType(int index)
        {
            string emergencyCallText = "";
            switch (index)
            {
                case (int)EmergencyCallType.SendVoiceOnly:
                    emergencyCallText = "Send Voice Only";
                    break;
                case (int)EmergencyCallType.SendAlertOnly:
                    emergencyCallText = "Send Alert Only";
                    break;
                case (int)EmergencyCallType.SendAlertWithVoice:
                case (int)EmergencyCallType.MonitorMode_SendCarrier:
                    emergencyCallText = "Send Alert With Voice";
                    break;
            }

            return emergencyCallText;
        }

        /// <summary>
        /// 检查功能
        /// </summary>
        /// <param name="lstErrorInfo"></param>
        /// <returns></returns>
        private bool CheckFunctions(ref List<CheckErrorStruct> lstErrorInfo)
        {
            if (m_db == null)
            {
                initData();
            }

            FunctionEnableBiz funcBiz = new FunctionEnableBiz();

            if (lstErrorInfo.Count > 0)
                return false;

            return true;
        }


    }

}
