/*
 * Declares zone-level reads and writes: channel and group lookups by transmit mode or channel id,
 * loading and saving a whole zone, and name and data checks. GetZoneAllInfoByZoneId loads a zone
 * as six out values, and these match the parameters of SaveZoneData type for type, in the same
 * order except that all-band scans and multi-channel scans trade places.
 */
using System.Collections.Generic;
using System.Data;
using PelsaVan.OrgData;
using PelsaVan.ZoneData;

namespace PelsaVan.Business
{
    public interface IZoneBiz : IBizBase
    {
        List<Channel> GetSingleChannelList(string strTransmitModeId, ref string errorMsg);

        List<Channel> GetMultiChLst(MultiChannelScan multichannelscan);

        DataTable GetChannelListByTransmitModeID(string strTransmitModeId);

        /// <summary>
        /// Returns object, so the caller must cast it to whatever type the implementation builds
        /// for the given int; the signature does not fix that type.
        /// </summary>
        object GetAllChannelByTransmitModeType(int intResultType);

        Channel GetChannleBasicInfo(string strId, ref string errorMsg);

        List<Group> GetAllGroup(ref string errorMsg);

        DataTable GetGroupByChannelID(string channelID);

        bool DeleteZone(string strZoneId, ref string errorMsg);

        bool SaveZoneData(Zone zone,
            List<ReceivingMode> recevingModeList,
            List<SingleChannel> singleChannelList,
            List<AllBandScan> allBandScanList,
            List<MultiChannelScan> multiChannelScanList,
            List<P25TKnobGroup> p25TKnobGroupList);

        /// <summary>
        /// Takes four of the five lists that SaveZoneData takes, leaving out the P25T knob groups,
        /// and in a different order: multi-channel scans come before all-band scans here but after
        /// them in SaveZoneData. The types differ, so swapped arguments fail to compile instead of
        /// passing the wrong data.
        /// </summary>
        bool CheckZoneData(Zone zone,
            List<ReceivingMode> recevingModeList, List<SingleChannel> singleChannelList,
            List<MultiChannelScan> multiChannelScanList, List<AllBandScan> allBandScanList);

        List<TransmitMode> GetAllTransmitModes();

        List<Channel> GetAllChannels();

        Zone GetZoneById(string stId, ref string errorMsg);

        Group GetGroupInfoByID(string groupID);
        Group GetGroupInfoByIDNew(string groupID);

        /// <summary>
        /// 根据ZoneID获取相应信息
        /// </summary>
        /// <param name="strZoneId">ZoneId</param>
        /// <param name="zone">zone表一条记录</param>
        /// <param name="lstAllReceivingMode">receivingMode表中属于该ZoneId的所有记录</param>
        /// <param name="lstAllSingleCH">SingleChannel表中属于该ZoneId的所有记录</param>
        /// <param name="lstAllMultiCH">MultiChannel表中属于该ZoneId的所有记录</param>
        /// <param name="lstAllFree">AllBand表中属于该ZoneId的所有记录</param>
        /// <param name="p25TKnobGroups"></param>
        void GetZoneAllInfoByZoneId(string strZoneId, out Zone zone, out List<ReceivingMode> lstAllReceivingMode,
            out List<SingleChannel> lstAllSingleCH, out List<MultiChannelScan> lstAllMultiCH,
            out List<AllBandScan> lstAllFree, out List<P25TKnobGroup> p25TKnobGroups);

        /// <summary>
        /// 将T//GinP25TKnobGroup内容按照Index封装后输出
        /// </summary>
        /// <returns></returns>
        DataTable GetTInP25TKnobGroup();
        DataTable GetGInP25TKnobGroup();

        /// <summary>
        /// 查询Zone表中是否有name字段为zone.Name的记录
        /// </summary>
        /// <param name="zone"></param>
        /// <returns></returns>
        bool CheckZoneName(Zone zone);

        TransmitMode GetTransmitModeById(string strId);

        List<Zone> GetAllZones();

        DataTable GetAllZoneChannelWithMdcDvoaDmrP25c();
        
        List<Group> GetGroupInfoByChannelID(string channelID);
        List<Group> GetGroupInfoListByChannelIDWhenAdvThenOnlyMdcDvoaDmrP25C(string channelID);
        List<Member> GetLeaderInfoByChannelID(string channelID);

        Zone GetZoneByChannelID(string channelID);
    }
}
