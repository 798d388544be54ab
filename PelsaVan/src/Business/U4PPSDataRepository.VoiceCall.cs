/*
 * Reads the call settings at once by their key and queues their inserts and updates in the shared
 * strSql batch. Update writes over the row whose key column, SettingID or ID, matches the entity,
 * so the entity must carry the key of a stored row, while Insert adds a new one.
 */
using System.Data;
using PelsaVan.OrgData;
using PelsaVan.SignalingStandard;

namespace PelsaVan.Business
{
    /// <summary>
    /// The call part of the profile database: the voice call, emergency call and image message
    /// settings, the group links and the members' protocol addresses.
    /// </summary>
    public partial class U4PPSDataRepository
    {
        #region 呼叫设置
        public VoiceCall GetVoiceCallByID(int settingID)
        {
            return ExcFirst<VoiceCall>(Sql("select * from tabVoiceCallSetting where SettingID = {0};", settingID));
        }

        public void Insert(VoiceCall voiceCall)
        {
            strSql += InsertSql("tabVoiceCallSetting", voiceCall);
        }

        public void Update(VoiceCall voiceCall)
        {
            strSql += UpdateSql("tabVoiceCallSetting", voiceCall, "SettingID");
        }

        public EmergencySetting GetEmergencySettingByID(string ID)
        {
            return ExcFirst<EmergencySetting>(Sql("select * from tabEmergencySetting where ID = {0};", ID));
        }

        public void Insert(EmergencySetting emergencySetting)
        {
            strSql += InsertSql("tabEmergencySetting", emergencySetting);
        }

        public void Update(EmergencySetting emergencySetting)
        {
            strSql += UpdateSql("tabEmergencySetting", emergencySetting, "ID");
        }

        public ImageMessage GetImageMessageByID(string ID)
        {
            return ExcFirst<ImageMessage>(Sql("select * from tabImageMessage where ID = {0};", ID));
        }

        public void Update(ImageMessage imageMessage)
        {
            strSql += UpdateSql("tabImageMessage", imageMessage, "ID");
        }
        #endregion

        #region 组和成员
        public DataTable GetAllChannelGroup()
        {
            return ExcDataTable("select * from tabChannelGroup;");
        }

        public DataTable GetAllGroupMembers(string groupID)
        {
            // Returns the raw rows as a DataTable; the group ID goes to Sql as a value rather than
            // being joined into the text.
            return ExcDataTable(Sql("select * from tabGroupMembers where GroupID = {0};", groupID));
        }

        /// <summary>
        /// Queue this before the Insert(MemberAddress) calls; together they rebuild the whole
        /// address table from the inserted entries.
        /// </summary>
        public void DeleteMemberAddress()
        {
            strSql += "delete from tabMemberAddress;";
        }

        public void Insert(MemberAddress memberAddress)
        {
            strSql += InsertSql("tabMemberAddress", memberAddress);
        }
        #endregion
    }
}
