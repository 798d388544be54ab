/*
 * Contract for voice call, image message and emergency settings, plus lookups of consoles, channel
 * groups, members, channels, zones and knob lists.
 */
using System.Collections.Generic;
using System.Data;
using PelsaVan.OrgData;
using PelsaVan.ZoneData;

namespace PelsaVan.Business
{
    public interface IVoiceCallBiz : IBizBase
    {
        /// <summary>
        /// Unlike most getters here, this one and GetEmergencyCallEntity report failure through a
        /// ref error message.
        /// </summary>
        VoiceCall GetVoiceCallEntity(ref string errorMsg);

        /// <summary>
        /// Voice call and emergency settings have separate add and update calls, while image
        /// messages have only update plus two getters.
        /// </summary>
        bool AddNewVoiceCallSetting(VoiceCall voiceCall, ref string errMsg);

        bool UpdateVoiceCallSetting(VoiceCall voiceCall, ref string errMsg);

        ImageMessage GetDefaultImageMessage();

        ImageMessage GetImageMessageByID(string ID);

        bool UpdateImageMessage(ImageMessage imageMessage, ref string errMsg);

        bool AddNewEmergencySetting(EmergencySetting entity, ref string errMsg);

        bool UpdateEmergencySetting(EmergencySetting entity, ref string errMsg);

        EmergencySetting GetEmergencyCallEntity(ref string errorMsg);

        List<Member> GetAllNormalAndLeaderMembersByChID(string ChID);

        DataTable GetAllConsole();

        DataTable GetAllChannelGroup();

        DataTable GetAllLeaderMemberAndChannel();

        Group GetGroupByID(string groupID);

        Member GetMemberByID(string ID);

        Channel GetChannelByID(string channelID);

        List<Zone> GetAllZone();

        List<SingleConvCHKnob> GetAllSingleConvCHKnob();

        List<ReceivingMode> GetAllZoneRecevingModeLst();

        /// <summary>
        /// Group members come back as a DataTable here and as a Member list from
        /// GetMembersByGroupID.
        /// </summary>
        DataTable GetAllGroupMembers(string strGroupID);

        List<Member> GetMembersByGroupID(string groupID);

        List<AdvancedConvCHKnob> GetAllAdvancedConvCHKnob();

        List<P25TrunkingSystemKnob> GetAllTrunkingSystemKnob();
    }
}
