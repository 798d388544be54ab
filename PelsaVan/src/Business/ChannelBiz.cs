/*
 * Channel business logic: reads channels, their extra info, groups and transmit modes, and writes
 * channel records. Each method opens a new repository on the path shared through PathsManagement.
 * The writes, NewChannel and UpdateChannel, put the basic record, the extra info and the group
 * links in one repository transaction, handled in that order, and report failure through strMsg.
 * Most readers drop the repository's message and return whatever it returns.
 * GetAllChannelProtocolConst and GetChannelByChannelFirstSecondProtocol combine several reads to
 * summarize protocols across all channels.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using PelsaVan.FilePath;
using PelsaVan.OrgData;

namespace PelsaVan.Business
{
    /// <summary>
    /// Inherits the path property, the file check and GetPublicInfo from BizBaze; all data access
    /// here goes through the repository.
    /// </summary>
    public class ChannelBiz : BizBaze, IChannelBiz
    {
        /// <summary>
        /// 获取指定ID的Channel实体
        /// </summary>
        /// <param name="channelID"></param>
        /// <returns></returns>
        public Channel GetEntityByID(string channelID)
        {
            Channel channel = null;
            string strMsg = null;
            U4PPSDataRepository orgData = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            if (null != orgData)
            {
                channel = orgData.GetChannelBasicInfo(channelID, ref strMsg);
            }
            return channel;
        }

        /// <summary>
        /// Forwards channelName and channelID to the repository's GetOtherChannelByName and returns
        /// its table. No exception is caught here, so repository errors reach the caller.
        /// </summary>
        public DataTable GetOtherChannelByName(string channelName, string channelID)
        {
            DataTable dt = null;
            
            U4PPSDataRepository orgData = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            if (null != orgData)
            {
                dt = orgData.GetOtherChannelByName(channelName, channelID);
            }
            return dt;
        }

        /// <summary>
        /// 获取新的Channel实体
        /// </summary>
        /// <returns></returns>
        public Channel GetEntityDefault()
        {
            // A new channel gets a fresh GUID string as its ID, so it can be inserted without
            // clashing with existing ids. The other fields take fixed starting values, and
            // TransmitModeID is left null.
            return new Channel()
            {
                ID = Guid.NewGuid().ToString(),
                Name = "",
                TransmitModeID = null,
                RxBandWide = 1,
                TxBandWide = 1,
                TxPowerLever = 0,
                AudioSquelch = 6,
                EnableModifyPower = 1,
                OpenSpeakerLogic = 1,
                TxPowerMain = 0,
                TxPowerTrans = 0
            };
        }

        /// <summary>
        /// 根据频道ID获取对应的频道所属群组列表
        /// </summary>
        /// <param name="channelID">频道ID</param>
        /// <returns></returns>
        public ChannelGroups GetGroupsByChannelID(string channelID)
        {
            // The third argument, false, is passed through unchanged. The result is the
            // repository's ChannelGroups for this channel, and its message is discarded.
            ChannelGroups groups = null;           
            string strMsg = null;
            U4PPSDataRepository orgData = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            if (null != orgData)
            {
                groups = orgData.GetChannelGroup(channelID, ref strMsg, false);
            }
            return groups;
        }

        /// <summary>
        /// 获取全部群组列表
        /// </summary>
        /// <returns></returns>
        public List<Group> GetAllGroups()
        {
            // The empty list is only a starting value. It is replaced by the repository's list, so
            // the result is exactly what GetGroupAll returns.
            List<Group> groups = new List<Group>();                      
            string strMsg = null;
            U4PPSDataRepository orgData = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            if (null != orgData)
            {
                groups = orgData.GetGroupAll();
            }
            return groups;
        }

        /// <summary>
        /// 获取除All类型的群组外的全部群组列表
        /// </summary>
        /// <returns></returns>
        public List<Group> GetAllGroupsWithoutAllType()
        {
            // Same pattern as GetAllGroups, but reads through GetAllGroupEntity.
            List<Group> groups = new List<Group>();
            string strMsg = null;
            U4PPSDataRepository orgData = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            if (null != orgData)
            {
                groups = orgData.GetAllGroupEntity();
            }
            return groups;
        }

        /// <summary>
        /// 根据ID获取相应的频道附加信息表实体
        /// </summary>
        /// <param name="channelID"></param>
        /// <returns></returns>
        public ChannelAdvInfo GetAdvEntityByID(string channelID)
        {
            ChannelAdvInfo advInfo = null;
            string strMsg = null;
            U4PPSDataRepository orgData = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            if (null != orgData)
            {
                advInfo = orgData.GetChannelAdvInfo(channelID, ref strMsg);
            }
            return advInfo;
        }

        /// <summary>
        /// 根据GroupID获取成员个数
        /// </summary>
        /// <param name="groupID"></param>
        /// <returns></returns>
        public int GetNumOfMembers(string groupID)
        {
            // Any exception, including one from opening the repository, returns 0. A failed count
            // therefore cannot be told apart from a group with no members.
            int numOfMember = 0;
            try
            {
                U4PPSDataRepository orgData = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                if (null != orgData)
                {
                    numOfMember = orgData.GetGroupMembersCountByGroupID(groupID);
                }
            }
            catch
            {
                return 0;
            }
            return numOfMember;
        }

        /// <summary>
        /// 新增Channel
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="channelAdv"></param>
        /// <param name="channelGroup"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        public bool NewChannel(Channel channel, ChannelAdvInfo channelAdv, ChannelGroups channelGroup, ref string strMsg)
        {
            // All inserts share one transaction, in the order channel, extra info, group links.
            // channel and channelAdv are skipped when null, but channelGroup is always passed to
            // Insert. Any exception puts its message in strMsg and returns false before
            // CommitTransaction runs.
            try
            {
                U4PPSDataRepository orgData = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                orgData.BeginTransaction();
                if (null != channel)
                {
                    orgData.Insert(channel);
                }
                if (null != channelAdv)
                {
                    orgData.Insert(channelAdv);
                }
                orgData.Insert(channelGroup);
                orgData.CommitTransaction();
            }
            catch (Exception ex)
            {
                strMsg = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 更新Channel
        /// </summary>
        /// <param name="channel"></param>
        /// <param name="channelAdv"></param>
        /// <param name="channelGroup"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        public bool UpdateChannel(Channel channel, ChannelAdvInfo channelAdv, ChannelGroups channelGroup, ref string strMsg)
        {
            // Updates run in one transaction in the order channel, extra info, groups. Each part
            // is skipped when null, so a caller can update just one of them.
            try
            {
                U4PPSDataRepository orgData = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                orgData.BeginTransaction();
                if (null != channel)
                {
                    orgData.Update(channel);
                }
                if (null != channelAdv)
                {
                    orgData.Update(channelAdv);
                }
                // Groups are replaced, not merged: every link for the channel is deleted first, so
                // the insert that follows does not duplicate links that already existed. This step
                // reads channelGroup.channel.ID, so channelGroup must carry its channel.
                if (null != channelGroup)
                {
                    //先删除所有通道下的群组
                    orgData.DeleteAllGroupsByChannelID(channelGroup.channel.ID);
                    
                    //插入所有
                    orgData.Insert(channelGroup);                  
                }
                orgData.CommitTransaction();
            }
            catch (Exception ex)
            {
                strMsg = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 通过ID删除相应的频道附加表、频道基本信息表对应行
        /// </summary>
        /// <param name="channelID"></param>
        public bool DeleteChannelById(string channelID, ref string strMsg)
        {
            // The repository reports its own failures through strMsg and a false result, and both
            // are passed straight on. Exceptions are caught here and their message is put in
            // strMsg.
            try
            {
                U4PPSDataRepository orgData = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                if (!orgData.DeleteChannelById(channelID, ref strMsg))
                {
                    return false;
                }
            }
            catch (Exception ex)
            {
                strMsg = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取全部方式列表
        /// </summary>
        /// <returns>方式列表</returns>
        public List<TransmitMode> GetAllTransmitModes()
        {
            // Returns the repository's list of transmit modes; the repository message is
            // discarded.
            List<TransmitMode> transmitModes = null;
            string strMsg = null;
            U4PPSDataRepository orgData = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            if (null != orgData)
            {
                transmitModes = orgData.GetAllTransmitModes(ref strMsg);
            }
            return transmitModes;
        }

        /// <summary>
        /// Looks up the repeater settings for a transmit mode id; the repository message is
        /// dropped.
        /// </summary>
        public RepeaterMode GetRepeaterModeByID(string transmitModeID)
        {
            RepeaterMode repeaterMode = null;
            string strMsg = null;
            U4PPSDataRepository orgData = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            if (null != orgData)
            {
                repeaterMode = orgData.GetRepeaterMode(transmitModeID, ref strMsg);
            }
            return repeaterMode;
        }

        /// <summary>
        /// Looks up the trunking settings for a transmit mode id; the repository message is
        /// dropped.
        /// </summary>
        public TrunkingMode GetTrunkingModeByID(string transmitModeID)
        {
            TrunkingMode trunkingMode = null;
            string strMsg = null;
            U4PPSDataRepository orgData = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            if (null != orgData)
            {
                trunkingMode = orgData.GetTrunkingMode(transmitModeID, ref strMsg);
            }
            return trunkingMode;
        }

        /// <summary>
        /// 获取所有中继协议类型
        /// </summary>
        /// <param name="lstAllSatype"></param>
        /// <returns>其中：周围静噪及周围静噪误差，没有保存</returns>
        public List<ProtocolType> GetAllChannelProtocolConst(ref List<SAType> lstAllSatype)
        {
            // Builds two distinct lists from every channel's extra info. Protocol types from
            // FirstProtocol and SecondProtocol are returned, and SA types from FirstSaType and
            // SecondSaType go into lstAllSatype. lstAllSatype is always replaced with a new list,
            // so anything the caller passed in is discarded, and both lists are empty when there
            // are no channels.
            List<Channel> lstAllChannel = null;
            string strMessage = null;
            U4PPSDataRepository orgData = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            if (null != orgData)
            {
                lstAllChannel = orgData.GetChannelLst(ref strMessage);
            }
            // Extra info is gathered in channel order, with one repository call per channel.
            List<ChannelAdvInfo> lstAllChannelAdvInfo = new List<ChannelAdvInfo>();
            ChannelAdvInfo _channelAdvInfo = null;
            if (null != lstAllChannel && lstAllChannel.Count > 0)
            {
                foreach (Channel _channel in lstAllChannel)
                {
                    // If the repository returns null for a channel, that channel is skipped.
                    _channelAdvInfo = orgData.GetChannelAdvInfo(_channel.ID, ref strMessage);
                    if (null != _channelAdvInfo)
                    {
                        lstAllChannelAdvInfo.Add(_channelAdvInfo);
                    }
                }
            }

            List<ProtocolType> allProtocolType = new List<ProtocolType>();
            lstAllSatype = new List<SAType>();
            if (null != lstAllChannelAdvInfo && lstAllChannelAdvInfo.Count > 0)
            {
                foreach (ChannelAdvInfo _channelAdvInfo2 in lstAllChannelAdvInfo)
                {
                    // Each stored number is turned into the enum by parsing its decimal text. For
                    // example, FirstProtocol 3 becomes "3" and then the ProtocolType member with
                    // value 3. Enum.Parse also accepts numbers that are not named members, so such
                    // values are kept too. Contains keeps each type once, in order of first
                    // appearance.
                    if (!allProtocolType.Contains((ProtocolType)Enum.Parse(typeof(ProtocolType), _channelAdvInfo2.FirstProtocol.ToString())))
                    {
                        allProtocolType.Add((ProtocolType)Enum.Parse(typeof(ProtocolType), _channelAdvInfo2.FirstProtocol.ToString()));
                    }
                    if (!allProtocolType.Contains((ProtocolType)Enum.Parse(typeof(ProtocolType), _channelAdvInfo2.SecondProtocol.ToString())))
                    {
                        allProtocolType.Add((ProtocolType)Enum.Parse(typeof(ProtocolType), _channelAdvInfo2.SecondProtocol.ToString()));
                    }
                    // SA types follow the same parse-and-dedupe steps, collected into the ref list
                    // instead of the returned one.
                    if(!lstAllSatype.Contains((SAType)Enum.Parse(typeof(SAType), _channelAdvInfo2.FirstSaType.ToString())))
                    {
                        lstAllSatype.Add((SAType)Enum.Parse(typeof(SAType), _channelAdvInfo2.FirstSaType.ToString()));
                    }
                    if(!lstAllSatype.Contains((SAType)Enum.Parse(typeof(SAType), _channelAdvInfo2.SecondSaType.ToString())))
                    {
                        lstAllSatype.Add((SAType)Enum.Parse(typeof(SAType), _channelAdvInfo2.SecondSaType.ToString()));
                    }
                }
            }

            return allProtocolType;
        }

        /// <summary>
        /// 获取所有通道所属群组
        /// </summary>
        public List<ChannelGroups> GetAllChannelGroups()
        {
            // Returns the repository's list of channel-group links for all channels; the message
            // is dropped.
            List<ChannelGroups> lstChannelGroups = null;
            string strMessage = null;
            U4PPSDataRepository orgData = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            if (null != orgData)
            {
                lstChannelGroups = orgData.GetAllChannelGroups(ref strMessage);
            }
            return lstChannelGroups;
        }

        /// <summary>
        /// Returns the channels whose extra info has 4, 5, 7 or 8 in either FirstProtocol or
        /// SecondProtocol. For example, FirstProtocol 2 with SecondProtocol 7 matches, while 2 with
        /// 6 does not. The result is null, not empty, when there is no extra info at all, and an
        /// empty list when some exists but none matches.
        /// </summary>
        public List<Channel> GetChannelByChannelFirstSecondProtocol()
        {
            List<Channel> lstChannelEntity = null;
            Channel channelEntity = null;
            U4PPSDataRepository orgData = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            List<ChannelAdvInfo> lstAllChannelAdvInfos = orgData.GetAllChannelAdvInfos();
            if (null != lstAllChannelAdvInfos && lstAllChannelAdvInfos.Count > 0)
            {
                lstChannelEntity = new List<Channel>();
                foreach (ChannelAdvInfo _channelAdvInfo in lstAllChannelAdvInfos)
                {
                     if (_channelAdvInfo.FirstProtocol == 4 || _channelAdvInfo.FirstProtocol == 5 || _channelAdvInfo.FirstProtocol ==7 || _channelAdvInfo.FirstProtocol == 8
                            || _channelAdvInfo.SecondProtocol == 4 || _channelAdvInfo.SecondProtocol == 5 || _channelAdvInfo.SecondProtocol == 7 || _channelAdvInfo.SecondProtocol == 8)
                    {
                        // Each match loads its basic record through GetEntityByID, which opens
                        // another repository. The list follows the order of the extra info.
                        channelEntity = GetEntityByID(_channelAdvInfo.ChannelID);
                        lstChannelEntity.Add(channelEntity);
                    }
                }
            }

            return lstChannelEntity;
        }

    }
}
