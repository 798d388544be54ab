/*
 * Keeps the pager programmer's settings in a SQLite file, G1_PPS_Setting.db, in a DB folder under
 * the application's startup directory, and records which user files belong to which group.
 * SetConnection must run first: it opens the one connection and the one command object that the
 * other methods reuse, so each statement overwrites the shared command text. CheckTable creates,
 * through Create_Table, any of its fourteen tables that sqlite_master does not list. SaveUserDB
 * and DelUserDB keep the group and user-path rows in step, building statements by string
 * concatenation with quotes doubled by Escape. Most failures are logged through NLog rather than
 * thrown.
 */
namespace PagerProgrammer
{
    using System;
    using System.Data;
    using System.Data.SQLite;
    using System.IO;
    using System.Windows.Forms;
    using PagerProgram.Pelbenor;

    /// <summary>
    /// Database state lives in instance fields, so one instance serves one connection; query
    /// results land in the shared DT field and are replaced by the next query.
    /// </summary>
    internal class DBInit
    {
        /// <summary>
        /// Shared by all instances; caught exceptions are written here, and for failed statements
        /// the SQL text too.
        /// </summary>
        private static NLog.Logger m_Logger = NLog.LogManager.GetCurrentClassLogger();

        /// <summary>
        /// Scratch holder for the next query's text before it is passed to getDataTable.
        /// </summary>
        private string CommandText = "";
        /// <summary>
        /// Created once by SetConnection on sql_con; Create_Table and SQLNonQuery set its text and
        /// execute it, so statements run strictly one after another.
        /// </summary>
        private SQLiteCommand sql_cmd;
        private SQLiteConnection sql_con;
        private SQLiteDataAdapter DA;
        private DataSet DS;
        private DataTable DT;
        private SQLiteDataReader DR;
        private SQLiteTransaction sql_trans;

        public void BeginTrans()
        {
            // Needs the connection opened by SetConnection; CommitTrans and RollbackTrans use the
            // stored transaction without a null check, so calling either before this throws.
            sql_trans = sql_con.BeginTransaction();
        }

        /// <summary>
        /// For each table, COUNT(*) over sqlite_master filtered by type and name gives 1 when the
        /// table exists and 0 when not, and any result other than "1" triggers creation. On a new
        /// file all fourteen tables are created; on a complete file none are, so it can run at
        /// every start. One try covers every check, so the first exception skips all later tables
        /// and is only logged.
        /// </summary>
        public void CheckTable()
        {
            try
            {
                // The count is read as text from the first cell of the first row; if getDataTable
                // fails it returns a table with no rows, Rows[0] throws, and control jumps to the
                // catch below.
                CommandText = "SELECT COUNT(*)  as CNT FROM sqlite_master where type='table' and name='tab_Group_List'";
                DT = getDataTable(CommandText);
                if (DT.Rows[0][0].ToString() != "1")
                {
                    Create_Table("tab_Group_List");
                }

                CommandText = "SELECT COUNT(*)  as CNT FROM sqlite_master where type='table' and name='tab_UserPath_List'";
                DT = getDataTable(CommandText);
                if (DT.Rows[0][0].ToString() != "1")
                {
                    Create_Table("tab_UserPath_List");
                }

                CommandText = "SELECT COUNT(*)  as CNT FROM sqlite_master where type='table' and name='tab_SignalingTone_View'";
                DT = getDataTable(CommandText);
                if (DT.Rows[0][0].ToString() != "1")
                {
                    Create_Table("tab_SignalingTone_View");
                }

                CommandText = "SELECT COUNT(*)  as CNT FROM sqlite_master where type='table' and name='tab_SignalingToneCall_View'";
                DT = getDataTable(CommandText);
                if (DT.Rows[0][0].ToString() != "1")
                {
                    Create_Table("tab_SignalingToneCall_View");
                }

                CommandText = "SELECT COUNT(*)  as CNT FROM sqlite_master where type='table' and name='tab_Signaling2ToneCall_View'";
                DT = getDataTable(CommandText);
                if (DT.Rows[0][0].ToString() != "1")
                {
                    Create_Table("tab_Signaling2ToneCall_View");
                }

                CommandText = "SELECT COUNT(*)  as CNT FROM sqlite_master where type='table' and name='tab_Signaling5ToneCall_View'";
                DT = getDataTable(CommandText);
                if (DT.Rows[0][0].ToString() != "1")
                {
                    Create_Table("tab_Signaling5ToneCall_View");
                }
                CommandText = "SELECT COUNT(*)  as CNT FROM sqlite_master where type='table' and name='tab_SignalingMSK_View'";
                DT = getDataTable(CommandText);
                if (DT.Rows[0][0].ToString() != "1")
                {
                    Create_Table("tab_SignalingMSK_View");
                }
                CommandText = "SELECT COUNT(*)  as CNT FROM sqlite_master where type='table' and name='tab_SignalingMSKCall_View'";
                DT = getDataTable(CommandText);
                if (DT.Rows[0][0].ToString() != "1")
                {
                    Create_Table("tab_SignalingMSKCall_View");
                }

                CommandText = "SELECT COUNT(*)  as CNT FROM sqlite_master where type='table' and name='tab_Channel_View'";
                DT = getDataTable(CommandText);
                if (DT.Rows[0][0].ToString() != "1")
                {
                    Create_Table("tab_Channel_View");
                }

                CommandText = "SELECT COUNT(*)  as CNT FROM sqlite_master where type='table' and name='tab_ManualScan_View'";
                DT = getDataTable(CommandText);
                if (DT.Rows[0][0].ToString() != "1")
                {
                    Create_Table("tab_ManualScan_View");
                }

                CommandText = "SELECT COUNT(*)  as CNT FROM sqlite_master where type='table' and name='tab_ScanList_View'";
                DT = getDataTable(CommandText);
                if (DT.Rows[0][0].ToString() != "1")
                {
                    Create_Table("tab_ScanList_View");
                }

                CommandText = "SELECT COUNT(*)  as CNT FROM sqlite_master where type='table' and name='tab_Zone_View'";
                DT = getDataTable(CommandText);
                if (DT.Rows[0][0].ToString() != "1")
                {
                    Create_Table("tab_Zone_View");
                }
                CommandText = "SELECT COUNT(*)  as CNT FROM sqlite_master where type='table' and name='tab_GSMContactBook_View'";
                DT = getDataTable(CommandText);
                if (DT.Rows[0][0].ToString() != "1")
                {
                    Create_Table("tab_GSMContactBook_View");
                }
                CommandText = "SELECT COUNT(*)  as CNT FROM sqlite_master where type='table' and name='tab_GSMAck_View'";
                DT = getDataTable(CommandText);
                if (DT.Rows[0][0].ToString() != "1")
                {
                    Create_Table("tab_GSMAck_View");
                }

            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
        }

        /// <summary>
        /// Picks a fixed CREATE TABLE statement by exact table name and runs it on the shared
        /// command; every column is VARCHAR, dates included. The statements have no IF NOT EXISTS,
        /// so for an existing table SQLite rejects them, and the error is only logged, giving the
        /// caller no signal.
        /// </summary>
        public void Create_Table(string TableName)
        {
            try
            {
                switch (TableName)
                {
                    case "tab_Group_List":
                        sql_cmd.CommandText = "CREATE TABLE " + TableName + " (Group_Name VARCHAR PRIMARY KEY  NOT NULL , Create_Datetime VARCHAR)";
                        break;
                    case "tab_UserPath_List":
                        // User and group names together form the key, so one user name can appear
                        // once in each group.
                        sql_cmd.CommandText = "CREATE TABLE " + TableName + " (User_Name VARCHAR NOT NULL , Group_Name VARCHAR NOT NULL ,Band_Splite VARCHAR,Pager_Type VARCHAR, File_Name VARCHAR,  Create_Datetime VARCHAR, PRIMARY KEY (User_Name, Group_Name))";
                        break;
                    case "tab_SignalingTone_View":
                        sql_cmd.CommandText = "CREATE TABLE " + TableName + " (Table_Index VARCHAR NOT NULL , Tone_Type VARCHAR NOT NULL  , Pager_System VARCHAR NOT NULL , Status VARCHAR , Create_Datetime VARCHAR, PRIMARY KEY (Tone_Type, Table_Index, Pager_System))";
                        break;
                    case "tab_SignalingToneCall_View":
                        // This table and tab_Signaling2ToneCall_View share the same columns; a row
                        // is identified by tone type, table index, pager system and call ID
                        // together.
                        sql_cmd.CommandText = "CREATE TABLE " + TableName + " (Table_Index VARCHAR NOT NULL , Tone_Type VARCHAR NOT NULL  , Pager_System VARCHAR NOT NULL , Call_ID  VARCHAR NOT NULL, LongTone_Type VARCHAR, Tone1 VARCHAR, Tone2 VARCHAR, SourcePrompt VARCHAR, AlertTone VARCHAR, BackLight VARCHAR, StorageVoice VARCHAR, ReplySetting VARCHAR, Status VARCHAR , Create_Datetime VARCHAR, PRIMARY KEY (Tone_Type, Table_Index, Pager_System , Call_ID))";
                        break;
                    case "tab_Signaling2ToneCall_View":
                        sql_cmd.CommandText = "CREATE TABLE " + TableName + " (Table_Index VARCHAR NOT NULL , Tone_Type VARCHAR NOT NULL  , Pager_System VARCHAR NOT NULL , Call_ID  VARCHAR NOT NULL, LongTone_Type VARCHAR, Tone1 VARCHAR, Tone2 VARCHAR, SourcePrompt VARCHAR, AlertTone VARCHAR, BackLight VARCHAR, StorageVoice VARCHAR, ReplySetting VARCHAR, Status VARCHAR , Create_Datetime VARCHAR, PRIMARY KEY (Tone_Type, Table_Index, Pager_System , Call_ID))";
                        break;
                    case "tab_Signaling5ToneCall_View":
                        sql_cmd.CommandText = "CREATE TABLE " + TableName + " (Table_Index VARCHAR NOT NULL , Tone_Type VARCHAR NOT NULL  , Pager_System VARCHAR NOT NULL , Call_ID  VARCHAR NOT NULL, Tone VARCHAR, SourcePrompt VARCHAR, AlertTone VARCHAR, BackLight VARCHAR, StorageVoice VARCHAR, ReplySetting VARCHAR, Status VARCHAR , Create_Datetime VARCHAR, PRIMARY KEY (Tone_Type, Table_Index, Pager_System , Call_ID))";
                        break;
                    case "tab_SignalingMSK_View":
                        sql_cmd.CommandText = "CREATE TABLE " + TableName + " (Table_Index VARCHAR NOT NULL , Tone_Type VARCHAR NOT NULL  , Pager_System VARCHAR NOT NULL , Status VARCHAR , Create_Datetime VARCHAR, PRIMARY KEY (Tone_Type, Table_Index, Pager_System))";
                        break;
                    case "tab_SignalingMSKCall_View":
                        sql_cmd.CommandText = "CREATE TABLE " + TableName + " (Table_Index VARCHAR NOT NULL , Tone_Type VARCHAR NOT NULL  , Pager_System VARCHAR NOT NULL , Call_ID  VARCHAR NOT NULL, Tone VARCHAR, SourcePrompt VARCHAR, AlertTone VARCHAR, BackLight VARCHAR, StorageVoice VARCHAR, ReplySetting VARCHAR, Status VARCHAR , Create_Datetime VARCHAR, PRIMARY KEY (Tone_Type, Table_Index, Pager_System , Call_ID))";
                        break;
                    case "tab_Channel_View":
                        sql_cmd.CommandText = "CREATE TABLE " + TableName + " (Table_Index VARCHAR PRIMARY KEY NOT NULL , Channel_Alias VARCHAR , Status VARCHAR , Band_Width VARCHAR , Frequency VARCHAR , Tone_Type VARCHAR , Tone_Table VARCHAR , MDC_Table VARCHAR, Create_Datetime VARCHAR)";
                        break;
                    case "tab_ManualScan_View":
                        sql_cmd.CommandText = "CREATE TABLE " + TableName + " (Table_Index VARCHAR PRIMARY KEY NOT NULL  , Status VARCHAR , Scan_Type VARCHAR , Default_Setting VARCHAR , Create_Datetime VARCHAR)";
                        break;
                    case "tab_ScanList_View":
                        // A scan list row carries eight fixed member columns.
                        sql_cmd.CommandText = "CREATE TABLE " + TableName + " (Table_Index VARCHAR PRIMARY KEY NOT NULL  , Status VARCHAR , Name VARCHAR, Member1 VARCHAR, Member2 VARCHAR, Member3 VARCHAR, Member4 VARCHAR, Member5 VARCHAR, Member6 VARCHAR, Member7 VARCHAR, Member8 VARCHAR , Create_Datetime VARCHAR)";
                        break;
                    case "tab_Zone_View":
                        // Keyed by index and Knob together, so one index can hold a row for each
                        // Knob value.
                        sql_cmd.CommandText = "CREATE TABLE " + TableName + " (Table_Index VARCHAR NOT NULL  , Status VARCHAR , Zone_Name VARCHAR, Knob VARCHAR NOT NULL, Function_Mode VARCHAR, Reference_Info VARCHAR , Create_Datetime VARCHAR, PRIMARY KEY (Table_Index, Knob))";
                        break;
                    case "tab_GSMContactBook_View":
                        // Unlike the other tables, this one declares no primary key, so the schema
                        // itself does not block two rows with the same index.
                        sql_cmd.CommandText = "CREATE TABLE " + TableName + " (Table_Index VARCHAR NOT NULL  , Status VARCHAR , GSMContactBook_Type VARCHAR, GSMContactBook_Name VARCHAR NOT NULL, GSMContactBook_IPv VARCHAR, GSMContactBook_PhoneIP VARCHAR, GSMContactBook_Port VARCHAR , Create_Datetime VARCHAR)";
                        break;
                    case "tab_GSMAck_View":
                        sql_cmd.CommandText = "CREATE TABLE " + TableName + " (Table_Index VARCHAR PRIMARY KEY NOT NULL  , Status VARCHAR , GSMAck_Phone_Alias VARCHAR, GSMAck_ACK_Type VARCHAR, GSMAck_Resend_Type VARCHAR, GSMAck_Time_Out VARCHAR, GSMAck_Reply_Message_1 VARCHAR, GSMAck_Reply_Message_2 VARCHAR, GSMAck_Reply_Message_3 VARCHAR, GSMAck_Reply_Message_4 VARCHAR , Create_Datetime VARCHAR)";
                        break;
                }

                sql_cmd.ExecuteNonQuery();
                // Lets the window process pending messages between table creations, keeping the UI
                // responsive while CheckTable works through the list.
                Application.DoEvents();
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
            finally
            {
            }
        }

        public void CommitTrans()
        {
            sql_trans.Commit();
        }

        /// <summary>
        /// Closes the shared connection; SetConnection must run again before any further query or
        /// statement. A failure to close is only logged.
        /// </summary>
        public void DelConnection()
        {
            try
            {
                sql_con.Close();
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
        }

        /// <summary>
        /// Removes one user's row from a group, then removes the group itself once no user rows
        /// remain in it. Example: with users u1 and u2 in group A, deleting u1 leaves a count of 1
        /// and A stays; deleting u2 leaves 0 and A's row in tab_Group_List is deleted. There is no
        /// try here, so if the count query fails, Rows[0] on the empty table throws to the caller.
        /// </summary>
        public void DelUserDB(string sGroup, string sUser)
        {
            SQLNonQuery("delete from tab_UserPath_List where User_Name='" + Escape(sUser) + "' and Group_Name='" + Escape(sGroup) + "';");
            CommandText = "SELECT COUNT(*)  as CNT FROM tab_UserPath_List where Group_Name='" + Escape(sGroup) + "';";
            DT = getDataTable(CommandText);
            if (DT.Rows[0][0].ToString() == "0")
            {
                SQLNonQuery("delete from tab_Group_List where Group_Name='" + Escape(sGroup) + "';");
            }
        }

        /// <summary>
        /// Fills through a new SQLiteDataAdapter built from the connection string, so the query
        /// runs on a connection the adapter opens itself rather than on sql_con. The result is
        /// stored in the DT field and returned; on failure the exception and SQL text are logged
        /// and the new empty table, with no rows, is returned.
        /// </summary>
        public DataTable getDataTable(string sqlstr)
        {
            DS = new DataSet();
            DT = new DataTable();
            try
            {
                sql_cmd.CommandText = (sqlstr);
                DA = new SQLiteDataAdapter(sqlstr, sql_con.ConnectionString);
                DS.Reset();
                // Fill creates a table named New_Table in the data set, which is then read back by
                // that name.
                DA.Fill(DS, "New_Table");
                DT = DS.Tables["New_Table"];
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
                m_Logger.Error(sqlstr);
            }
            finally
            {
            }
            return DT;
        }

        public void RollbackTrans()
        {
            sql_trans.Rollback();
        }

        /// <summary>
        /// Creates or refreshes the user-path row for the current write target, taking the group
        /// name, user name, pager type and file name from GlobalValue and the Band_Splite value
        /// from Global.math_NRFrequency._getRange(). The group row is inserted first if missing, so
        /// each saved user row has a matching group. Timestamps use yyyy/MM/dd HH:mm:ss,
        /// zero-padded with a 24-hour clock, so their text sorts in time order.
        /// </summary>
        public void SaveUserDB(string sGroup, string sUser)
        {
            CommandText = "SELECT COUNT(*)  as CNT FROM tab_Group_List where Group_Name='" + Escape(GlobalValue.strWriteGroupName) + "';";
            DT = getDataTable(CommandText);
            if (DT.Rows[0][0].ToString() == "0")
            {
                SQLNonQuery("insert into tab_Group_List (Group_Name,Create_Datetime) values('"
                    + Escape(GlobalValue.strWriteGroupName) + "','"
                    + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "');"
                    );
            }

            // An existing row for the same user and group is updated instead of inserted, because
            // those two names form the primary key and a second insert would be rejected.
            CommandText = "SELECT COUNT(*)  as CNT FROM tab_UserPath_List where User_Name='" + Escape(GlobalValue.strWriteUserName) + "' and Group_Name='" + Escape(GlobalValue.strWriteGroupName) + "'";
            DT = getDataTable(CommandText);
            if (DT.Rows[0][0].ToString() == "0")
            {
                SQLNonQuery("insert into tab_UserPath_List (User_Name,Group_Name,Band_Splite,Pager_Type,File_Name,Create_Datetime) values('"
                    + Escape(GlobalValue.strWriteUserName) + "','"
                    + Escape(GlobalValue.strWriteGroupName) + "','"
                    + Escape(Global.math_NRFrequency._getRange()) + "','"
                    + Escape(GlobalValue.PagerType) + "','"
                    + Escape(GlobalValue.tmpFileName) + "','"
                    + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "');"
                    );
            }
            else
            {
                // Rewrites every column including Create_Datetime, so after a re-save the stored
                // time is that of the latest save, not the first.
                SQLNonQuery("update tab_UserPath_List set User_Name='"
                    + Escape(GlobalValue.strWriteUserName) + "',Group_Name='"
                    + Escape(GlobalValue.strWriteGroupName) + "',Band_Splite='"
                    + Escape(Global.math_NRFrequency._getRange()) + "',Pager_Type='"
                    + Escape(GlobalValue.PagerType) + "',File_Name='"
                    + Escape(GlobalValue.tmpFileName) + "',Create_Datetime='"
                    + DateTime.Now.ToString("yyyy/MM/dd HH:mm:ss") + "' where User_Name='"
                    + Escape(GlobalValue.strWriteUserName) + "' and Group_Name='"
                    + Escape(GlobalValue.strWriteGroupName) + "';"
                    );
            }
        }

        /// <summary>
        /// Runs a statement on the shared command and reports success as true or false; on failure
        /// both the exception and the SQL text are logged, and the caller decides whether to
        /// continue.
        /// </summary>
        public bool SQLNonQuery(string sqlstr)
        {
            try
            {
                sql_cmd.CommandText = (sqlstr);
                sql_cmd.ExecuteNonQuery();
                return true;
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
                m_Logger.Error(sqlstr);
                return false;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Must run before any other method, since it creates sql_con and sql_cmd; CreateDirectory
        /// does nothing when the folder already exists.
        /// </summary>
        public void SetConnection()
        {
            try
            {
                // 建立DB資料夾
                Directory.CreateDirectory(Application.StartupPath + "\\" + "DB");
                // A missing file gets New=True so the provider creates it; an existing one gets
                // New=False and is opened as is. Both branches point at the same fixed path built
                // with backslashes.
                if (File.Exists(Application.StartupPath + "\\" + "DB\\G1_PPS_Setting.db"))
                {
                    sql_con = new SQLiteConnection("Data Source=" + Application.StartupPath + "\\" + "DB\\G1_PPS_Setting.db" + ";Version=3;New=False;Compress=True;");
                }
                else
                {
                    sql_con = new SQLiteConnection("Data Source=" + Application.StartupPath + "\\" + "DB\\G1_PPS_Setting.db" + ";Version=3;New=True;Compress=True;");
                }
                Application.DoEvents();
                // Any error from here on is only logged and leaves sql_con or sql_cmd unusable, so
                // later calls fail with exceptions that are caught and logged, or thrown where no
                // try exists.
                sql_con.Open();
                sql_cmd = sql_con.CreateCommand();
                sql_cmd.Connection = sql_con;
            }
            catch (Exception ex)
            {
                m_Logger.Error(ex);
            }
        }

        /// <summary>
        /// Doubles each single quote so the value stays inside the single-quoted SQL literal it is
        /// placed in: O'Brien becomes O''Brien. Null stays null, and C# concatenation turns null
        /// into an empty string, so a null value becomes ''.
        /// </summary>
        private static string Escape(string value)
        {
            return value == null ? null : value.Replace("'", "''");
        }
    }
}
