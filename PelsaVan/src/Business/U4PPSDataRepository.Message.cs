/*
 * Reads and stages the messaging rows of the profile database: canned messages, manual ACK texts
 * and their keep time, plus the text-message and voice-memo settings. Reads run at once through
 * ExcList, ExcDataTable and GetSetting. The insert, update and delete methods that return nothing
 * only append a statement to strSql. So nothing changes until that batch is executed, and the
 * statements run in the order the methods were called. The settings saves instead return
 * SaveSetting's result directly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PelsaVan.BusinessData;
using PelsaVan.DataRepository;
using PelsaVan.OrgData;

namespace PelsaVan.Business
{
    /// <summary>
    /// The message part of the profile database: canned messages, the manual ACK texts of the
    /// dispatch center and their keep time, the text message and voice memo settings, and the
    /// function list copied from the BSS data.
    /// </summary>
    public partial class U4PPSDataRepository
    {
        #region 预设短信
        public List<ConnedMessage> GetAllConnedMessage()
        {
            // ID is selected under the alias Id, the same property name that Insert and Update
            // read back.
            return ExcList<ConnedMessage>("select ID as Id, Content from tabConnedMessage;");
        }

        public DataTable GetAllCannedMessage()
        {
            return ExcDataTable("select * from tabConnedMessage;");
        }

        public void Insert(ConnedMessage connedMessage)
        {
            strSql += Sql("insert into tabConnedMessage (ID, Content) values ({0}, {1});", connedMessage.Id, connedMessage.Content);
        }

        public void Update(ConnedMessage connedMessage)
        {
            strSql += Sql("update tabConnedMessage set Content = {0} where ID = {1};", connedMessage.Content, connedMessage.Id);
        }

        public void DeleteConnedMessage(string connedMessageID)
        {
            strSql += Sql("delete from tabConnedMessage where ID = {0};", connedMessageID);
        }

        /// <summary>
        /// With no where clause this clears the whole table, so it must be appended before the
        /// InsertCannedMessage calls of a full reload; appended after them it would wipe the new
        /// rows.
        /// </summary>
        public void DeleteCannedMessage()
        {
            strSql += "delete from tabConnedMessage;";
        }

        /// <summary>
        /// The row must carry ID and Content columns; a missing one makes the DataRow indexer throw
        /// ArgumentException.
        /// </summary>
        public void InsertCannedMessage(DataRow row)
        {
            strSql += Sql("insert into tabConnedMessage (ID, Content) values ({0}, {1});", row["ID"], row["Content"]);
        }
        #endregion

        #region 调度中心手动回复
        public List<DispathCenterManualAck> GetDispathCenterManualAckList()
        {
            return ExcList<DispathCenterManualAck>("select * from tabACKSetting;");
        }

        public DataTable GetAllDispathCenterManualAck()
        {
            return ExcDataTable("select * from tabACKSetting;");
        }

        public void Insert(DispathCenterManualAck manualAck)
        {
            strSql += InsertSql("tabACKSetting", manualAck);
        }

        public void Update(DispathCenterManualAck manualAck)
        {
            strSql += UpdateSql("tabACKSetting", manualAck, "ID");
        }

        public void DeleteDispathCenterManualAck(int manualAckId)
        {
            strSql += Sql("delete from tabACKSetting where ID = {0};", manualAckId);
        }

        public void DeleteDispathCenterManualAck()
        {
            strSql += "delete from tabACKSetting;";
        }

        public void InsertDispathCenterManualAck(DataRow row)
        {
            strSql += Sql("insert into tabACKSetting (ID, Text) values ({0}, {1});", row["ID"], row["Text"]);
        }

        /// <summary>
        /// 0 while no text is stored.
        /// </summary>
        public int GetMaxManualAckId()
        {
            // max over an empty table still returns one row whose value is DBNull; for example no
            // rows gives 0, and rows 3 and 7 give 7.
            object max = ExcDataTable("select max(ID) from tabACKSetting;").Rows[0][0];
            return max is DBNull ? 0 : Convert.ToInt32(max);
        }

        public int GetManualACKKeepTime()
        {
            // Expects at least one row, since on an empty table Rows[0] throws;
            // SaveManualACKKeepTime, having no where clause, sets every row and adds none.
            return Convert.ToInt32(ExcDataTable("select KeepTime from tabACKKeepTime;").Rows[0]["KeepTime"]);
        }

        public void SaveManualACKKeepTime(int keepTime)
        {
            strSql += Sql("update tabACKKeepTime set KeepTime = {0};", keepTime);
        }
        #endregion

        #region 短信和语音备忘
        public TextMessage GetTextMessage()
        {
            return GetSetting<TextMessage>("tabTextMessage");
        }

        public bool SaveTextMessage(TextMessage textMessage)
        {
            return SaveSetting("tabTextMessage", textMessage);
        }

        public VoiceMemoSetting GetVoiceMemoSetting()
        {
            return GetSetting<VoiceMemoSetting>("tabVoiceMemoSetting");
        }

        public bool SaveVoiceMemoSetting(VoiceMemoSetting voiceMemoSetting)
        {
            return SaveSetting("tabVoiceMemoSetting", voiceMemoSetting);
        }
        #endregion

        #region 功能列表
        /// <summary>
        /// Each call builds a new BbsDataRepository over the same ConnString and returns its list
        /// unchanged.
        /// </summary>
        public List<FunctionList> GetFunctionList(ref string errorMsg)
        {
            return new BbsDataRepository(ConnString).GetFunctionList();
        }
        #endregion
    }
}
