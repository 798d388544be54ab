/*
 * Reads and writes the channel tables of the profile database, with the group, member and GPS
 * queries that the zone, voice call and GPS pages use, the transmit modes, the conventional
 * frequencies and the P25 trunking systems. Getters run their SQL at once through ExcFirst,
 * ExcList or ExcDataTable, with the values placed into the template by Sql. Insert, Update and
 * DeleteAllGroupsByChannelID run nothing: they only append SQL to the pending strSql text, in the
 * order they are called. DeleteChannelById and the Save methods instead execute at once through
 * ExeNonQuery, each wrapping its statements in begin and commit.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using PelsaVan.OrgData;
using PelsaVan.ZoneData;

namespace PelsaVan.Business
{
    /// <summary>
    /// The channel part of the profile database: channels with their advanced info and receive
    /// groups, transmit modes, conventional frequencies and the P25 trunking systems.
    /// </summary>
    public partial class U4PPSDataRepository
    {
        #region 频道
        public Channel GetChannelBasicInfo(string channelID, ref string errorMsg)
        {
            return ExcFirst<Channel>(Sql("select * from tabChannel where ID = {0};", channelID));
        }

        public List<Channel> GetChannelLst(ref string errorMsg)
        {
            return ExcList<Channel>("select * from tabChannel;");
        }

        /// <summary>
        /// The other channels of this name.
        /// </summary>
        public DataTable GetOtherChannelByName(string channelName, string channelID)
        {
            return ExcDataTable(Sql("select * from tabChannel where Name = {0} and ID <> {1};", channelName, channelID));
        }

        public ChannelAdvInfo GetChannelAdvInfo(string channelID, ref string errorMsg)
        {
            return ExcFirst<ChannelAdvInfo>(Sql("select * from tabChannelAdvInfo where ChannelID = {0};", channelID));
        }

        public List<ChannelAdvInfo> GetAllChannelAdvInfos()
        {
            return ExcList<ChannelAdvInfo>("select * from tabChannelAdvInfo;");
        }

        /// <summary>
        /// The channel with the groups it receives; the all-group only when includeAllGroup is true.
        /// </summary>
        public ChannelGroups GetChannelGroup(string channelID, ref string errorMsg, bool includeAllGroup)
        {
            ChannelGroups channelGroups = new ChannelGroups { channel = GetChannelBasicInfo(channelID, ref errorMsg) };
            // The group rows are read through C_GroupSelect, so they come mapped as Group objects;
            // the subquery picks the GroupIDs that tabChannelGroup links to this channel.
            channelGroups.lstGroup = ExcList<Group>(Sql(C_GroupSelect + " where GroupID in (select GroupID from tabChannelGroup where ChannelID = {0});", channelID));
            if (!includeAllGroup)
            {
                // Every entry with the all-group's ID is dropped, so a channel linked only to the
                // all-group ends with an empty list.
                channelGroups.lstGroup.RemoveAll(g => g.GroupID == BizConstants.AllGroup_GroupID);
            }
            return channelGroups;
        }

        public List<ChannelGroups> GetAllChannelGroups(ref string errorMsg)
        {
            string msg = null;
            // The channel list is read once, then each channel costs two more queries (its basic
            // info and its groups), so 5 channels mean 11 queries; the all-group is kept here.
            return GetChannelLst(ref msg).ConvertAll(c => GetChannelGroup(c.ID, ref msg, true));
        }

        /// <summary>
        /// The groups of every type.
        /// </summary>
        public List<Group> GetGroupAll()
        {
            return ExcList<Group>(C_GroupSelect + ";");
        }

        public int GetGroupMembersCountByGroupID(string groupID)
        {
            // count(*) always yields one row, so Rows[0][0] exists; a group with no members gives
            // 0.
            return Convert.ToInt32(ExcDataTable(Sql("select count(*) from tabGroupMembers where GroupID = {0};", groupID)).Rows[0][0]);
        }

        public void Insert(Channel channel)
        {
            // Nothing reaches the database here; the insert only joins the strSql text behind
            // whatever was appended before.
            strSql += InsertSql("tabChannel", channel);
        }

        public void Insert(ChannelAdvInfo channelAdv)
        {
            strSql += InsertSql("tabChannelAdvInfo", channelAdv);
        }

        /// <summary>
        /// A row of tabChannelGroup for each group of the channel.
        /// </summary>
        public void Insert(ChannelGroups channelGroups)
        {
            foreach (Group group in channelGroups.lstGroup)
            {
                // One insert per group, all for the same channel ID, so a channel with groups G1
                // and G2 adds two rows; an empty lstGroup appends nothing.
                strSql += Sql("insert into tabChannelGroup (ChannelID, GroupID) values ({0}, {1});", channelGroups.channel.ID, group.GroupID);
            }
        }

        public void Update(Channel channel)
        {
            strSql += UpdateSql("tabChannel", channel, "ID");
        }

        public void Update(ChannelAdvInfo channelAdv)
        {
            strSql += UpdateSql("tabChannelAdvInfo", channelAdv, "ChannelID");
        }

        public void DeleteAllGroupsByChannelID(string channelID)
        {
            // Appended, not run; calling this before Insert(ChannelGroups) for the same channel
            // replaces its group links once the batch runs.
            strSql += Sql("delete from tabChannelGroup where ChannelID = {0};", channelID);
        }

        /// <summary>
        /// The channel, its advanced info and its groups, in one transaction.
        /// </summary>
        public bool DeleteChannelById(string channelID, ref string errorMsg)
        {
            // The same {0} fills all three deletes, so channel ID 7 removes its tabChannel row,
            // its tabChannelAdvInfo row and every tabChannelGroup row with ChannelID 7.
            return ExeNonQuery(Sql("begin;delete from tabChannel where ID = {0};delete from tabChannelAdvInfo where ChannelID = {0};delete from tabChannelGroup where ChannelID = {0};commit;", channelID));
        }
        #endregion

        #region 频道、组和成员的查询（区域、语音呼叫、GPS 用）
        public DataTable GetChannelTable(ref string errorMsg)
        {
            return ExcDataTable("select * from tabChannel;");
        }

        /// <summary>
        /// The channels (ChannelID) that receive the group.
        /// </summary>
        public DataTable GetChannelByGroupID(string groupID, ref string errorMsg)
        {
            return ExcDataTable(Sql("select ChannelID from tabChannelGroup where GroupID = {0};", groupID));
        }

        public Group GetGroupByID(string groupID)
        {
            return ExcFirst<Group>(Sql(C_GroupSelect + " where GroupID = {0};", groupID));
        }

        public Group GetGroupByIDNew(string groupID)
        {
            // Only forwards to GetGroupByID, so both names give the same Group.
            return GetGroupByID(groupID);
        }

        public DataTable GetGroupByID(string groupID, ref string errorMsg)
        {
            // This overload reads tabGroup's own columns into a DataTable, while the typed
            // overload goes through C_GroupSelect, so the two results need not carry the same
            // columns.
            return ExcDataTable(Sql("select * from tabGroup where GroupID = {0};", groupID));
        }

        /// <summary>
        /// The groups the member belongs to.
        /// </summary>
        public List<Group> GetGroupListByMemberID(string memberID)
        {
            return ExcList<Group>(Sql(C_GroupSelect + " where GroupID in (select GroupID from tabGroupMembers where MemberID = {0});", memberID));
        }

        public DataTable GetAllConsoleInfo(ref string errorMsg)
        {
            return ExcDataTable("select * from tabConsoleSetting;");
        }

        /// <summary>
        /// Each leader member (MemberID, MemberName) with a channel (ChannelID) that receives one of
        /// its groups.
        /// </summary>
        public DataTable GetAllLeaderMemberAndChannel()
        {
            // The join runs member to group membership to channel link; distinct keeps one row
            // when a leader reaches the same channel through several groups, so a leader M1 in G1
            // and G2, both on channel C1, gives the single row (M1, C1).
            return ExcDataTable(Sql("select distinct m.MemberID, m.MemberName, c.ChannelID from tabMember_New m, tabGroupMembers g, tabChannelGroup c where m.MemberType = {0} and g.MemberID = m.MemberID and c.GroupID = g.GroupID;", type_Identity.Leader));
        }

        public List<GPSInform> GetAllGPSInfoList()
        {
            return ExcList<GPSInform>("select * from tabGPSInform;");
        }
        #endregion

        #region 发射模式
        public List<TransmitMode> GetAllTransmitModes(ref string errorMsg)
        {
            return ExcList<TransmitMode>("select * from tabTransmitMode;");
        }

        public RepeaterMode GetRepeaterMode(string transmitModeID, ref string errorMsg)
        {
            return ExcFirst<RepeaterMode>(Sql("select * from tabRepeaterMode where TransmitModeID = {0};", transmitModeID));
        }

        /// <summary>
        /// The trunking mode with its P25 parameters.
        /// </summary>
        public TrunkingMode GetTrunkingMode(string transmitModeID, ref string errorMsg)
        {
            TrunkingMode trunkingMode = ExcFirst<TrunkingMode>(Sql("select * from tabTrunkingMode where TransmitModeID = {0};", transmitModeID));
            // The P25 parameters are read only when a trunking row exists; with no row the method
            // returns null and skips the second query.
            if (trunkingMode != null)
            {
                trunkingMode.P25TrunkingModePram = ExcFirst<P25TrunkingMode>(Sql("select * from tabP25TrunkingMode where TransmitModeID = {0};", transmitModeID));
            }
            return trunkingMode;
        }
        #endregion

        #region 常规频点和 P25 集群系统
        public DataTable GetConvFreq()
        {
            return ExcDataTable("select * from tabConvFreqList;");
        }

        /// <summary>
        /// The table then holds the rows of dt only.
        /// </summary>
        public bool SaveConvFreq(DataTable dt)
        {
            // The whole replacement sits between begin and commit in one ExeNonQuery call, and its
            // bool is the result.
            return ExeNonQuery("begin;" + ReplaceSql("tabConvFreqList", dt) + "commit;");
        }

        public ConventionalFreq GetConFreqById(string strId)
        {
            return ExcFirst<ConventionalFreq>(Sql("select * from tabConvFreqList where FreqID = {0};", strId));
        }

        public DataTable GetP25TrunkingSystem()
        {
            return ExcDataTable("select * from tabP25TrunkingSystem;");
        }

        public P25TrunkingSystem GetP25TrunkingById(string strId)
        {
            return ExcFirst<P25TrunkingSystem>(Sql("select * from tabP25TrunkingSystem where ID = {0};", strId));
        }

        public DataTable GetP25TControlCH()
        {
            return ExcDataTable("select * from tabP25TrunkingControlCH;");
        }

        public DataTable GetP25TrunkingSite()
        {
            return ExcDataTable("select * from tabP25TrunkingSite;");
        }

        public DataTable GetP25TrunkingSiteOfTrunkingSystem(string p25TrunkingID)
        {
            return ExcDataTable(Sql("select * from tabP25TrunkingSite where P25TrunkingID = {0};", p25TrunkingID));
        }

        /// <summary>
        /// The trunking systems and their control channels then hold these rows only.
        /// </summary>
        public bool SaveP25TAndControlCH(DataTable dtP25T, DataTable dtP25TControlCH)
        {
            // Systems are written before their control channels, both in the same transaction.
            return ExeNonQuery("begin;" + ReplaceSql("tabP25TrunkingSystem", dtP25T) + ReplaceSql("tabP25TrunkingControlCH", dtP25TControlCH) + "commit;");
        }

        /// <summary>
        /// The same with the sites.
        /// </summary>
        public bool SaveP25TAndControlCH(DataTable dtP25T, DataTable dtP25TControlCH, DataTable dtP25TrunkingSite)
        {
            // Same order as the two-table overload, with the sites written last inside the same
            // transaction.
            return ExeNonQuery("begin;" + ReplaceSql("tabP25TrunkingSystem", dtP25T) + ReplaceSql("tabP25TrunkingControlCH", dtP25TControlCH) + ReplaceSql("tabP25TrunkingSite", dtP25TrunkingSite) + "commit;");
        }

        public DataTable GetSingleConvCHKnobByFreqID(string FreqID)
        {
            return ExcDataTable(Sql("select * from tabSingleConvCHKnob where ConvFreqID = {0};", FreqID));
        }

        public DataTable GetAdvancedConvCHKnobByFreqID(string FreqID)
        {
            return ExcDataTable(Sql("select * from tabAdvancedConvCHKnob where ConvFreqID = {0};", FreqID));
        }

        public DataTable GetP25TrunkingSystemKnobByP25ID(string P25TrunkingID)
        {
            return ExcDataTable(Sql("select * from tabP25TrunkingSystemKnob where P25TrunkingID = {0};", P25TrunkingID));
        }
        #endregion
    }
}
