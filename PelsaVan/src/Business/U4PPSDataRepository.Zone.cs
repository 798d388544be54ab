/*
 * Reads zones and everything a zone holds per knob position, and queues their inserts and deletes
 * in the shared strSql batch. Reads run at once, and GetZoneAllInfoByZoneId gathers a zone with
 * its receiving modes, single channels, multi-channel scans and all-band scans in five queries,
 * each list ordered by KnobIndex. Writes only append statements, keyed by zone ID or by zone ID
 * and knob index. So rewriting a zone means queuing its Delete methods before the matching Insert
 * calls. The channel and group lookups filter on the protocol types MDC1200, DVOA, DMR and P25C,
 * which are passed to Sql as values.
 */
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PelsaVan.OrgData;
using PelsaVan.ZoneData;

namespace PelsaVan.Business
{
    /// <summary>
    /// The zone part of the profile database: zones, the receiving mode of each knob position and
    /// what the mode uses there (single channel, multi-channel scan, all-band scan, P25 trunking
    /// groups), the knob functions, the knob tables of the conventional and trunking channels, and
    /// the TDMA repeater setting.
    /// </summary>
    public partial class U4PPSDataRepository
    {
        #region 区域
        public Zone GetZone(string zoneID, ref string errorMsg)
        {
            return ExcFirst<Zone>(Sql("select * from tabZone_New where ID = {0};", zoneID));
        }

        public List<Zone> GetAllZone()
        {
            // Ordered by ZoneNo; GetAllPPSsetZone hands back this same ordered list.
            return ExcList<Zone>("select * from tabZone_New order by ZoneNo;");
        }

        /// <summary>
        /// The zones set in this program: all of them.
        /// </summary>
        public List<Zone> GetAllPPSsetZone()
        {
            return GetAllZone();
        }

        /// <summary>
        /// The other zones of this name.
        /// </summary>
        public DataTable GetOtherZoneByName(string zoneName, string zoneID)
        {
            // A non-empty result means another zone already carries zoneName. The zone with zoneID
            // is excluded, so checking a zone against its own current name finds nothing.
            return ExcDataTable(Sql("select * from tabZone_New where Name = {0} and ID <> {1};", zoneName, zoneID));
        }

        /// <summary>
        /// The zone of a knob position whose single channel is this channel.
        /// </summary>
        public Zone GetZoneByChannelID(string channelID)
        {
            // The subquery collects the zones whose single-channel rows name the channel; if
            // several do, one of them comes back, with no order set by the query.
            return ExcFirst<Zone>(Sql("select * from tabZone_New where ID in (select ZoneID from tabSingleChannel where ChannelID = {0});", channelID));
        }

        public void GetZoneAllInfoByZoneId(string zoneID, out Zone zone, out List<ReceivingMode> lstAllReceivingMode,
            out List<SingleChannel> lstAllSingleCH, out List<MultiChannelScan> lstAllMultiCH, out List<AllBandScan> lstAllFree)
        {
            string errorMsg = null;
            zone = GetZone(zoneID, ref errorMsg);
            // Each list holds only the knob positions its table has rows for, so list position and
            // KnobIndex need not agree. A zone with single channels at knobs 0 and 3 yields two
            // entries, at positions 0 and 1.
            lstAllReceivingMode = ExcList<ReceivingMode>(Sql("select * from tabReceivingMode_New where ZoneID = {0} order by KnobIndex;", zoneID));
            lstAllSingleCH = ExcList<SingleChannel>(Sql("select * from tabSingleChannel where ZoneID = {0} order by KnobIndex;", zoneID));
            lstAllMultiCH = ExcList<MultiChannelScan>(Sql("select * from tabMultiChannelScan where ZoneID = {0} order by KnobIndex;", zoneID));
            lstAllFree = ExcList<AllBandScan>(Sql("select * from tabAllBandScan where ZoneID = {0} order by KnobIndex;", zoneID));
        }

        public List<P25TKnobGroup> GetAllP25TKnobGroupByZoneID(string zoneID)
        {
            return ExcList<P25TKnobGroup>(Sql("select * from tabP25TKnobGroup where ZoneID = {0} order by KnobIndex;", zoneID));
        }

        public List<ReceivingMode> GetAllZoneRecevingModeLst()
        {
            // Ordered by ZoneID, then KnobIndex, so the rows of one zone come together in knob
            // order.
            return ExcList<ReceivingMode>("select * from tabReceivingMode_New order by ZoneID, KnobIndex;");
        }

        /// <summary>
        /// The trunking systems (T) of the P25 knob groups, by knob position.
        /// </summary>
        public DataTable GetTInP25TKnobGroup()
        {
            // Rows whose P25TrunkingID is empty are left out, and so are rows where it is null,
            // since a comparison with null is not true in SQL.
            return ExcDataTable("select ZoneID, KnobIndex, P25TrunkingID from tabP25TKnobGroup where P25TrunkingID <> '' order by ZoneID, KnobIndex;");
        }

        /// <summary>
        /// The groups (G) of the P25 knob groups, by knob position.
        /// </summary>
        public DataTable GetGInP25TKnobGroup()
        {
            // Same filter, on GroupID.
            return ExcDataTable("select ZoneID, KnobIndex, GroupID from tabP25TKnobGroup where GroupID <> '' order by ZoneID, KnobIndex;");
        }

        /// <summary>
        /// The knob positions of every zone whose single channel uses MDC1200, DVOA, DMR or P25C.
        /// </summary>
        public DataTable GetAllZoneChannelWithMdcDvoaDmrP25c()
        {
            // The inner join with tabChannelAdvInfo means a single channel without an
            // advanced-info row never appears. A channel qualifies when either its first or its
            // second protocol is one of the four, for example a first protocol of DMR with any
            // second protocol. The same four values fill {0} to {3} in both in-lists.
            return ExcDataTable(Sql("select z.ID as ZoneID, z.ZoneNo, z.Name as ZoneName, s.KnobIndex, s.ChannelID, c.Name as ChannelName from tabZone_New z, tabSingleChannel s, tabChannel c, tabChannelAdvInfo a"
                + " where s.ZoneID = z.ID and c.ID = s.ChannelID and a.ChannelID = s.ChannelID and (a.FirstProtocol in ({0},{1},{2},{3}) or a.SecondProtocol in ({0},{1},{2},{3})) order by z.ZoneNo, s.KnobIndex;",
                ProtocolType.MDC1200, ProtocolType.DVOA, ProtocolType.DMR, ProtocolType.P25C));
        }

        public void Insert(Zone zone)
        {
            strSql += InsertSql("tabZone_New", zone);
        }

        public void Insert(ReceivingMode receivingMode)
        {
            strSql += InsertSql("tabReceivingMode_New", receivingMode);
        }

        public void Insert(SingleChannel singleChannel)
        {
            strSql += InsertSql("tabSingleChannel", singleChannel);
        }

        public void Insert(MultiChannelScan multiChannelScan)
        {
            strSql += InsertSql("tabMultiChannelScan", multiChannelScan);
        }

        public void Insert(AllBandScan allBandScan)
        {
            strSql += InsertSql("tabAllBandScan", allBandScan);
        }

        public void Insert(P25TKnobGroup p25TKnobGroup)
        {
            strSql += InsertSql("tabP25TKnobGroup", p25TKnobGroup);
        }

        public void Insert(P25TWSZone p25TWSZone)
        {
            strSql += InsertSql("tabP25TWSZone", p25TWSZone);
        }

        public void DeleteZoneInfoByID(string zoneID)
        {
            // Removes only the zone row; its receiving modes, channels, scans, knob groups and
            // knob functions go only through the Delete methods below and Delete(ZoneKnobFunc).
            strSql += Sql("delete from tabZone_New where ID = {0};", zoneID);
        }

        public void DeleteReceivingModeInfoByZoneID(string zoneID)
        {
            strSql += Sql("delete from tabReceivingMode_New where ZoneID = {0};", zoneID);
        }

        public void DeleteSingleChannelInfoByID(string zoneID)
        {
            strSql += Sql("delete from tabSingleChannel where ZoneID = {0};", zoneID);
        }

        public void DeleteMultiChannelScanInfoByZoneID(string zoneID)
        {
            strSql += Sql("delete from tabMultiChannelScan where ZoneID = {0};", zoneID);
        }

        public void DeleteAllBandScanInfoByID(string zoneID)
        {
            strSql += Sql("delete from tabAllBandScan where ZoneID = {0};", zoneID);
        }

        /// <summary>
        /// Queue this before the zone's Insert(P25TKnobGroup) calls, so the new knob groups replace
        /// the old ones instead of adding to them.
        /// </summary>
        public void DeleteP25TKnobGroupInfoByID(string zoneID)
        {
            strSql += Sql("delete from tabP25TKnobGroup where ZoneID = {0};", zoneID);
        }
        #endregion

        #region 区域用到的频道和组
        public TransmitMode GetTransmitMode(string transmitModeID, ref string errorMsg)
        {
            return ExcFirst<TransmitMode>(Sql("select * from tabTransmitMode where ID = {0};", transmitModeID));
        }

        /// <summary>
        /// The channels of the transmit mode.
        /// </summary>
        public List<Channel> GetSingleChannelList(string transmitModeID, ref string errorMsg)
        {
            // Channels are found by their TransmitModeID column; GetChannelListByTransmitModeID
            // runs the same query but returns the raw DataTable.
            return ExcList<Channel>(Sql("select * from tabChannel where TransmitModeID = {0};", transmitModeID));
        }

        public DataTable GetChannelListByTransmitModeID(string transmitModeID)
        {
            return ExcDataTable(Sql("select * from tabChannel where TransmitModeID = {0};", transmitModeID));
        }

        public DataTable GetChannelByChannelID(string channelID, ref string errorMsg)
        {
            return ExcDataTable(Sql("select * from tabChannel where ID = {0};", channelID));
        }

        /// <summary>
        /// The groups the channel receives.
        /// </summary>
        public DataTable GetGroupByChannelID(string channelID, ref string errorMsg)
        {
            // Groups are linked through tabChannelGroup, so a group appears once per link row for
            // this channel, and a duplicated link yields it twice.
            return ExcDataTable(Sql("select g.* from tabGroup g, tabChannelGroup c where c.ChannelID = {0} and g.GroupID = c.GroupID;", channelID));
        }

        public DataTable GetGroupInfoByChannelID(string channelID)
        {
            string errorMsg = null;
            // Same query as GetGroupByChannelID; the errorMsg it hands over is a local that no
            // caller sees.
            return GetGroupByChannelID(channelID, ref errorMsg);
        }

        /// <summary>
        /// The groups the channel receives; for a channel with advanced info only those with an
        /// address of MDC1200, DVOA, DMR or P25C.
        /// </summary>
        public DataTable GetGroupInfoListByChannelIDWhenAdvThenOnlyMdcDvoaDmrP25C(string channelID)
        {
            // The not-exists test makes the protocol filter apply only to channels that have a
            // tabChannelAdvInfo row. A channel without one gets all its linked groups, while for a
            // channel with one, a group with no tabGroupAddress row of the four protocols is
            // dropped. {0} is used twice, in the join and in the subquery.
            return ExcDataTable(Sql("select g.* from tabGroup g, tabChannelGroup c where c.ChannelID = {0} and g.GroupID = c.GroupID"
                + " and (not exists (select ChannelID from tabChannelAdvInfo where ChannelID = {0}) or g.GroupID in (select GroupID from tabGroupAddress where Protocoltype in ({1},{2},{3},{4})));",
                channelID, ProtocolType.MDC1200, ProtocolType.DVOA, ProtocolType.DMR, ProtocolType.P25C));
        }

        public List<Member> GetAllLeaderMembersByGroupID(string groupID)
        {
            // FindAll keeps only members whose Identity is Leader and returns a new list, which is
            // empty when the group has none.
            return GetAllMembersByGroupID(groupID).FindAll(m => m.Identity == type_Identity.Leader);
        }
        #endregion

        #region 旋钮功能
        public ZoneKnobFunc GetZoneKnobFuncByIDAndIndex(string zoneID, int knobIndex)
        {
            // ZoneID and KnobIndex together pick the knob function, the same pair
            // Delete(ZoneKnobFunc) uses.
            return ExcFirst<ZoneKnobFunc>(Sql("select * from tabZoneKnobFunc where ZoneID = {0} and KnobIndex = {1};", zoneID, knobIndex));
        }

        public List<ZoneKnobFunc> GetZoneKnobFuncById(string zoneID)
        {
            return ExcList<ZoneKnobFunc>(Sql("select * from tabZoneKnobFunc where ZoneID = {0} order by KnobIndex;", zoneID));
        }

        /// <summary>
        /// The knob functions of a new zone: one for each of its 16 knob positions, with no GPS
        /// inform yet; they are not stored.
        /// </summary>
        public List<ZoneKnobFunc> InitAllZoneKnobFunc(string zoneID)
        {
            // Range(0, 16) gives KnobIndex 0 through 15. Each entry is a separate object, so
            // changing one leaves the others alone, and they reach the table only through Insert.
            return Enumerable.Range(0, 16).Select(i => new ZoneKnobFunc { ZoneID = zoneID, KnobIndex = i, GPSInformID = "" }).ToList();
        }

        public void Insert(ZoneKnobFunc zoneKnobFunc)
        {
            strSql += InsertSql("tabZoneKnobFunc", zoneKnobFunc);
        }

        public void Delete(ZoneKnobFunc zoneKnobFunc)
        {
            // Queue this before an Insert with the same ZoneID and KnobIndex to replace a knob
            // function rather than add a second row for the pair.
            strSql += Sql("delete from tabZoneKnobFunc where ZoneID = {0} and KnobIndex = {1};", zoneKnobFunc.ZoneID, zoneKnobFunc.KnobIndex);
        }
        #endregion

        #region 常规和集群信道的旋钮
        public List<SingleConvCHKnob> GetAllSingleConvCHKnob()
        {
            // The three knob tables are read whole, with no zone filter and no order.
            return ExcList<SingleConvCHKnob>("select * from tabSingleConvCHKnob;");
        }

        public List<AdvancedConvCHKnob> GetAllAdvancedConvCHKnob()
        {
            return ExcList<AdvancedConvCHKnob>("select * from tabAdvancedConvCHKnob;");
        }

        public List<P25TrunkingSystemKnob> GetAllTrunkingSystemKnob()
        {
            return ExcList<P25TrunkingSystemKnob>("select * from tabP25TrunkingSystemKnob;");
        }
        #endregion

        #region TDMA 中继
        public TDMARepeater GetTdmaRepeaterEntity()
        {
            // The TDMA repeater setting is a one-row table, read at once here and replaced in the
            // batch by SaveTdmaRepeater.
            return GetSetting<TDMARepeater>("tabTDMARepeater");
        }

        public void SaveTdmaRepeater(TDMARepeater tdmaRepeater, ref string errorMsg)
        {
            // Queued only; the table changes when the strSql batch runs.
            ReplaceSetting("tabTDMARepeater", tdmaRepeater);
        }
        #endregion
    }
}
