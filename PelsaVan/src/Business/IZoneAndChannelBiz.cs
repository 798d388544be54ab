/*
 * Declares the business operations for zones and their knob channel settings. One call loads every
 * zone together with all of its channel data, and a family of save calls writes either a whole
 * zone, the data of one knob, or a single kind of knob setting. Bulk reads and writes pass the
 * data as parallel lists and DataTables instead of one object graph, and nothing in the signatures
 * ties one collection to another. Further members read and save per-channel P25T sub-groups, call
 * alerts, revert groups and delay settings, each keyed by a channel id string.
 */
using System.Collections.Generic;
using System.Data;
using PelsaVan.OrgData;
using PelsaVan.ZoneData;

namespace PelsaVan.Business
{
    public interface IZoneAndChannelBiz : IBizBase
    {
        /// <summary>
        /// Hands back twelve collections through out parameters. C# requires the implementation to
        /// assign every one of them before it returns, so callers cannot pass existing collections
        /// in. Channel groups come back as a single DataTable here, whereas the save calls take
        /// separate single and trunking channel-group tables, so this output cannot be passed
        /// straight back to SaveSingleZoneAndChannelParam.
        /// </summary>
        void GetAllZoneAndChannelParam(out List<Zone> lstZone, out List<ReceivingMode> lstAllReceivingMode, out List<SingleConvCHKnob> lstAllSingleCH,
            out DataTable dtChannelGroup, out List<MultiChannelScan> lstMultiChannelScan, out List<MultiCHScanList> lstAllMultiCHScanList,
            out List<P25TrunkingSystemKnob> lstTrunkingSystemKnob, out List<AdvancedConvCHKnob> allAdvancedConvChs, out DataTable allAdvancedChGroups,
            out List<AllBandScanCHKnob> listAllAllBandScan, out List<AllBandScanBandParam> listAllAllBandScanBandParam,
            out List<AllBandScanProtocolParam> listAllAllBandScanProtocolParam);

        /// <summary>
        /// Saves a whole zone. Unlike SaveKnobSettingDataOfZone, it takes the Zone object and the
        /// receiving-mode list and has no knob index.
        /// </summary>
        bool SaveSingleZoneAndChannelParam(Zone Zone, List<ReceivingMode> lstAllReceivingMode, List<SingleConvCHKnob> lstAllSingleCH, DataTable dtSingleChannelGroup,
            List<MultiChannelScan> lstMultiChannelScan, List<MultiCHScanList> lstAllMultiCHScanList,
            DataTable dtTrunkingChannelGroup, List<P25TrunkingSystemKnob> lstTrunkingSystemKnob,
            List<AdvancedConvCHKnob> zoneAllAdvancedConvChKnobs, DataTable dtZoneAllAdvancedChGroups,
            List<AllBandScanCHKnob> listAllAllBandScan, List<AllBandScanBandParam> listAllAllBandScanBandParam,
            List<AllBandScanProtocolParam> listAllAllBandScanProtocolParam);

        /// <summary>
        /// Knob variant of the zone save: the zone is given by id and the knob by an int index, and
        /// no receiving-mode list is passed. GetReceivingModeByZoneIDAndKnobIndex takes the knob
        /// index as a string, so a caller moving between the two must convert it, for example 3 to
        /// "3".
        /// </summary>
        bool SaveKnobSettingDataOfZone(string zoneID, int knobIndex, List<SingleConvCHKnob> lstAllSingleCH, DataTable dtSingleChannelGroup,
            List<MultiChannelScan> lstMultiChannelScan, List<MultiCHScanList> lstAllMultiCHScanList,
            DataTable dtTrunkingChannelGroup, List<P25TrunkingSystemKnob> lstTrunkingSystemKnob,
            List<AdvancedConvCHKnob> zoneAllAdvancedConvChKnobs, DataTable dtZoneAllAdvancedChGroups,
            List<AllBandScanCHKnob> listAllAllBandScan, List<AllBandScanBandParam> listAllAllBandScanBandParam,
            List<AllBandScanProtocolParam> listAllAllBandScanProtocolParam);

        bool DeleteSingleZone(Zone zone);

        List<ReceivingMode> GetAllReceivingMode();

        ReceivingMode GetReceivingModeByZoneIDAndKnobIndex(string ZoneID, string KnobIndex);

        /// <summary>
        /// Has the same signature as IZoneBiz.GetZoneByChannelID, so a class implementing both
        /// interfaces satisfies both with one public method.
        /// </summary>
        Zone GetZoneByChannelID(string channelID);

        DataTable GetAllAdvancedChGroupsWithMdcDvoaDmrP25c();

        void UpdateAllZoneID(List<Zone> orderedZones);

        /// <summary>
        /// Each per-kind knob save takes the zone id and the ReceivingMode plus that kind's data.
        /// The multi-channel variant takes its scan lists as a List, while the single and advanced
        /// variants take their groups as a DataTable.
        /// </summary>
        bool SaveSingleConvChKnobData(string zoneID, ReceivingMode receivingMode, SingleConvCHKnob m_singleConvCHKnob, DataTable dtChannelGroup);

        bool SaveMultiChKnobData(string zoneID, ReceivingMode receivingMode, MultiChannelScan multiChannelScan,
            List<MultiCHScanList> dtAllMultiCHScanList);
        bool SaveAdvanceConvChKnobData(string zoneID, ReceivingMode receivingMode, AdvancedConvCHKnob advancedConvCHKnob,
            DataTable advancedChGroupsTable);

        bool SaveAllBandScanKnobData(string zoneID, ReceivingMode receivingMode,
            AllBandScanCHKnob allBandScanChKnob, List<AllBandScanBandParam> bandParamOfCurrentAllBandScan,
            List<AllBandScanProtocolParam> protocolParamOfCurrentAllBandScan);

        /// <summary>
        /// Two overloads share this name. The second adds the trunking system and its control and
        /// site tables, and the compiler picks between them by argument count, 4 or 7.
        /// </summary>
        bool SavaTrunkingSystemKnobData(string zoneID, ReceivingMode receivingMode, P25TrunkingSystemKnob trunkingSystemKnob, DataTable dtTrunkingChannelGroup);

        bool SavaTrunkingSystemKnobData(string zoneID, ReceivingMode receivingMode,
            P25TrunkingSystemKnob trunkingSystemKnob,
            DataTable dtTrunkingChannelGroup, P25TrunkingSystem trunkingSystem,
            DataTable dtControlList, DataTable dtSiteList);

        bool SaveKnobSettingToNoSetting(string zoneID, ReceivingMode receivingMode);

        /// <summary>
        /// Takes the full zone list as input and returns the created zone and its receiving modes
        /// through out parameters, which the implementation must assign even when it returns false.
        /// </summary>
        bool AddNewZone(List<Zone> allZones, out Zone newZone, out List<ReceivingMode> newReceivingModes);
        bool UpdateZoneName(List<Zone> list);
        List<KnobChAnnouncement> GetAllCustomKnobChAnnouncement();
        /// <summary>
        /// errorMsg is ref, so the caller must give it a value before the call, unlike an out
        /// parameter; the implementation can both read and overwrite it.
        /// </summary>
        bool SaveKnobAnnoucement(List<KnobChAnnouncement> list, ref string errorMsg);
        void ClearAlertTone(int alertToneID);
        List<string> QueryZoneIDsNotSelectVoicePrompt();
        int GetAlertModeFromRingModeSetting();
        /// <summary>
        /// Differs from IZoneBiz.GetAllZones by one letter, and both return List&lt;Zone&gt;.
        /// </summary>
        List<Zone> GetAllZone();

        /// <summary>
        /// 删除之前的俯仰开关绑定的组选择扫描；
        /// </summary>
        /// <param name="channelId"></param>
        /// <returns></returns>
        bool deleteMultiChScanList(string channelId);

        /// <summary>
        /// 查询P25C的双音组开关状态
        /// </summary>
        /// <param name="chId"></param>
        /// <returns></returns>
        bool getP25TsubGroupEnable(string chId);
        /// <summary>
        /// 保存P25C的双音组开关状态
        /// </summary>
        /// <param name="chId"></param>
        /// <param name="enable"></param>
        /// <returns></returns>
        bool saveP25TsubGroupEnable(string chId, bool enable);
        /// <summary>
        /// 查询每个俯仰开关下的双音组
        /// </summary>
        /// <param name="chId"></param>
        /// <returns></returns>
        List<P25TKnobSubGroup> getP25TsubGroupByKnob(string chId);
        /// <summary>
        /// 查询通道下的P25T双音组
        /// </summary>
        /// <returns></returns>
        List<P25TKnobSubGroup> getAllP25TChannelSubGroup();
        /// <summary>
        /// 根据通道，保存俯仰开关下对应的的双音组
        /// </summary>
        /// <param name="chId"></param>
        /// <param name="list"></param>
        /// <param name="enable"></param>
        /// <returns></returns>
        bool saveP25TsubGroupByKnob(string chId, List<P25TKnobSubGroup> list, bool enable);

        /// <summary>
        /// The enable flag is read and saved per channel id on its own. The call-alert SUID lists
        /// are saved without a flag, whereas saveP25TsubGroupByKnob and
        /// saveP25TRevertSubGroupByKnob take the list and the flag in one call.
        /// </summary>
        bool getP25TCallAlertEnable(string chId);
        bool saveP25TCallAlertEnable(string chId, bool enable);
        List<P25TCallAlertSUIDGroup> getP25TCallAlertSUIDGroupByKnob(string chId);
        List<P25TCallAlertSUID> getP25TCallAlertSUIDByKnob(string chId);
        bool saveP25TCallAlertSUIDGroupByKnob(string chId, List<P25TCallAlertSUIDGroup> list);
        bool saveP25TCallAlertSUIDByKnob(string chId, List<P25TCallAlertSUID> list);

        /// <summary>
        /// 查询呼出叫组
        /// </summary>
        /// <param name="chId"></param>
        /// <returns></returns>
        List<P25TKnobSubGroup> getP25TRevertSubGroupByKnob(string chId);
        /// <summary>
        /// 保存呼出叫组
        /// </summary>
        /// <param name="chId"></param>
        /// <param name="list"></param>
        /// <param name="enable"></param>
        /// <returns></returns>
        bool saveP25TRevertSubGroupByKnob(string chId, List<P25TKnobSubGroup> list, bool enable);
        /// <summary>
        /// Revert groups are plain strings here, while getP25TRevertSubGroupByKnob returns typed
        /// P25TKnobSubGroup entries for a channel id.
        /// </summary>
        List<string> getRevertGroupByKnob(string chId);
        bool saveRevertGroupByKnob(string chId, List<string> list, bool enable);
        /// <summary>
        /// Both zone ids are strings, so swapped arguments still compile; named arguments
        /// (copyZoneID:, pasteZoneID:) make the direction explicit at the call site.
        /// </summary>
        bool CopyZoneToZone(string copyZoneID, string pasteZoneID);
        /// <summary>
        /// Reads and saves one P25TDelayNSetting object per channel id.
        /// </summary>
        P25TDelayNSetting getP25TDelayNSetting(string chId);
        bool saveP25TDelayNSetting(string chId, P25TDelayNSetting setting);
    }
}
