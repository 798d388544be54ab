using System.Collections.Generic;
using PelsaVan.OrgData;
using System.Data;

namespace PelsaVan.Business
{
    /// <summary>
    /// A channel is saved as three parts: the basic record, the advanced info and the group links.
    /// </summary>
    public interface IChannelBiz : IBizBase
    {
        /// <summary>
        /// Get entity of channel
        /// </summary>
        /// <returns> PelsaVan.OrgData.Channel </returns>
        Channel GetEntityByID(string channelID);

        /// <summary>
        /// Get entity of channel
        /// </summary>
        /// <returns> PelsaVan.OrgData.Channel </returns>
        Channel GetEntityDefault();

        /// <summary>
        /// Get groups of the chanenl
        /// </summary>
        /// <returns>PelsaVan.OrgData.ChannelGroups</returns>
        ChannelGroups GetGroupsByChannelID(string channelID);

        /// <summary>
        /// Get entity of channel
        /// </summary>
        /// <returns> PelsaVan.OrgData.ChannelAdvInfo </returns>
        ChannelAdvInfo GetAdvEntityByID(string channelID);

        /// <summary>
        /// Get all groups
        /// </summary>
        /// <returns>PelsaVan.OrgData.Group</returns>
        List<Group> GetAllGroups();

        /// <summary>
        /// Get all groups without gropu type
        /// </summary>
        /// <returns>PelsaVan.OrgData.Group</returns>
        List<Group> GetAllGroupsWithoutAllType();

        /// <summary>
        /// Add new channel
        /// </summary>
        /// <param name="strMsg">If fail, return error message</param>
        bool NewChannel(Channel channel, ChannelAdvInfo channelAdv, ChannelGroups listChannelGroup, ref string strMsg);

        /// <summary>
        /// update channel
        /// </summary>
        /// <param name="strMsg">If fail, return error message</param>
        bool UpdateChannel(Channel channel, ChannelAdvInfo channelAdv, ChannelGroups listChannelGroup, ref string strMsg);

        /// <summary>
        /// Delete channel by channel id
        /// </summary>
        /// <param name="channelID">Id</param>
        /// <param name="strMsg">If fail, return error message</param>
        bool DeleteChannelById(string channelID, ref string strMsg);

        /// <summary>
        /// Get All TransmitMode
        /// </summary>
        List<TransmitMode> GetAllTransmitModes();

        /// <summary>
        /// Get RepeaterMode by id
        /// </summary>
        RepeaterMode GetRepeaterModeByID(string transmitModeID);

        /// <summary>
        /// Get TrunkingMode by id
        /// </summary>
        TrunkingMode GetTrunkingModeByID(string transmitModeID);

        /// <summary>
        /// 获取所有的协议与SA类型信息
        /// </summary>
        /// <param name="lstAllSatype">SA类型集合</param>
        /// <returns>协议集合</returns>
        List<ProtocolType> GetAllChannelProtocolConst(ref List<SAType> lstAllSatype);

        /// <summary>
        /// Get all channel groups
        /// </summary>
        /// <returns>List of ChannelGroups</returns>
        List<ChannelGroups> GetAllChannelGroups();

        /// <summary>
        /// Get number of members by group id
        /// </summary>
        /// <param name="groupID">group id</param>
        int GetNumOfMembers(string groupID);

        /// <summary>
        /// get the channel that have the same protocol with the new channel  and their protocol cont limit ==1 and those  two channel  group number&lt;=1
        /// </summary>
        List<Channel> GetChannelByChannelFirstSecondProtocol();

        /// <summary>
        /// channelID excludes the channel being edited, so a name check does not match the channel
        /// against itself.
        /// </summary>
        DataTable GetOtherChannelByName(string channelName, string channelID);
    }
}
