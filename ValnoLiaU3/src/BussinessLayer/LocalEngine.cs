/*
 * Serves engine requests from a SQLite file in the application's Data folder. Queries are built as
 * SQL text per data type, saves go through SQLiteDataBase, and files are stored in per-type
 * folders beneath Data. All queries share one lazily opened connection, held in a field until
 * Dispose releases it. GetFile can also generate files on request: a three-line version file from
 * the version table, or a per-type database made by copying a template and filling it with the
 * main database's active rows.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValnoLia.U3.SQLite;
using System.IO;
using System.Windows.Forms;

namespace ValnoLia.U3.BussinessLayer
{
    public class LocalEngine : IEngine ,IDisposable 
    {
        private const string DATAFOLDER = "Data";
        private const string DBNAME = "Data_G4A_20150430.db";
        private const string U3MAPDBNAME = "map.db";
        private const string U3DATADBNAME = "u3data.db";

        private string dbPath;
        private SQLiteDataBase database = null;

        /// <summary>
        /// The database path is fixed to StartupPath\Data\&lt;DBNAME&gt;. Nothing is opened here;
        /// the connection is made on the first use of Database.
        /// </summary>
        public LocalEngine(string db) 
        {
            dbPath = Application.StartupPath + "\\" + DATAFOLDER + "\\" + DBNAME;
        }

        /// <summary>
        /// The file is checked on every access, so once it is deleted every following query throws,
        /// even with a connection already open. The connection itself is created once and then
        /// reused.
        /// </summary>
        private SQLiteDataBase Database 
        {
            get 
            {
                if (String.IsNullOrEmpty(dbPath) || !File.Exists(dbPath)) 
                {
                    throw new Exception("Can't find the database!");
                }
                if (database == null) 
                {
                    database = new SQLiteDataBase(dbPath);
                }
                return database;
            } 
        }

        public List<DataTable> GetData(DataType dataType, int recordCount, string condition, string order) 
        {
            // For DataType.ID the condition argument carries a table name, not a filter, so it is
            // saved before condition is rewritten into a WHERE clause.
            string tableName = condition;
            if (!string.IsNullOrEmpty(condition) && condition.Trim() != "") 
            {
                condition = " WHERE " + condition;
            }
            else 
            {
                condition = "";
            }
            string limit = "";
            // A negative recordCount means no limit. Zero gives LIMIT 0 and also leads to the
            // clearing step below.
            if (recordCount >= 0) 
            {
                limit = " LIMIT " + recordCount.ToString() ;
            }
            if (!string.IsNullOrEmpty(order) && order.Trim() != "") 
            {
                order = " ORDER BY " + order;
            }
            else 
            {
                order = "";
            }

            // Clauses are joined in SQL order. For example, condition "Active = 1", order "id" and
            // recordCount 10 give " WHERE Active = 1 ORDER BY id LIMIT 10".
            string actCondition = condition + order + limit;
            List<DataTable> dataList = new List<DataTable>();
            // Tornado yields an empty list, and so does a type with no case here.
            switch (dataType) 
            {
                case DataType.MissingCar:
                    dataList.Add(Database.ExcDataTable("SELECT * FROM tabmissingcardetail " + actCondition, "tabmissingcardetail"));
                    break;
                case DataType.MissingPeople:
                    dataList.Add(Database.ExcDataTable("SELECT * FROM tabmissingpeopledetail " + actCondition, "tabmissingpeopledetail"));
                    break;
                case DataType.Suspect:
                    dataList.Add(Database.ExcDataTable("SELECT * FROM tabsuspectdetail " + actCondition, "tabsuspectdetail"));
                    break;
                case DataType.Tornado:
                    break;
                case DataType.Map:
                    dataList.Add(Database.ExcDataTable("SELECT * FROM tabmaparea " + actCondition, "tabmaparea"));
                    // The area filter, order and limit sit inside the IN subquery, so tabmap and
                    // tabmapgrid return every row belonging to the selected areas rather than a
                    // limited count of their own.
                    dataList.Add(Database.ExcDataTable("SELECT * FROM tabmap WHERE areaid in (SELECT id FROM tabmaparea " + actCondition + ")", "tabmap"));
                    dataList.Add(Database.ExcDataTable("SELECT * FROM tabmapgrid WHERE areaid in (SELECT id FROM tabmaparea " + actCondition + ")", "tabmapgrid"));
                    break;
                case DataType.ID:
                    // The table's primary key is looked up from the database structure by name,
                    // and the next id is read as MAX(key) + 1; for example, 41 gives 42.
                    SQLiteTable st = Database.DbStruct[tableName];
                    if (st.PrimaryKey == null || st.PrimaryKey == string.Empty) 
                    {
                        throw new Exception(string.Format("{0} primarykey not setting", tableName));
                    }
                    DataTable d = Database.ExcDataTable("SELECT MAX(" + st.PrimaryKey + ") + 1 as id FROM " + tableName, tableName);
                    if (d.Rows.Count < 0) 
                    {
                        DataRow row = d.NewRow();
                        row[0] = 1;
                    }
                    else if (d.Rows[0][0].ToString() == "") 
                    {
                        // On an empty table MAX is NULL, so the sum is NULL and reads as an empty
                        // string; the id then starts at 1.
                        d.Rows[0][0] = 1;
                    }
                    dataList.Add(d);
                    break;
            }
            
            // With recordCount 0 callers get only the column layout. This also empties the ID
            // result row.
            if (recordCount == 0) 
            {
                foreach (DataTable d in dataList)
                {
                    d.Rows.Clear();
                }
            }
            return dataList;
        }

        public int SaveData(List<DataTable> dataList) 
        {
            // A null or empty list is reported as Fail without touching the database.
            if (dataList == null || dataList.Count == 0) 
            {
                return (int)WebServer.HttpTransferStatus.Fail;
            }
            try 
            {
                // All tables are passed in one call. Any exception from it, including a missing
                // database file, is turned into Fail.
                Database.SaveDataTable(dataList.ToArray());
                return (int)WebServer.HttpTransferStatus.Success;
            }
            catch 
            {
                return (int)WebServer.HttpTransferStatus.Fail;
            }
        }

        public int SaveFile(DataType dataType, ArchiveType archiveType, string fileName) 
        {
            // A leading "-" marks a delete request; any other name is a full source path to
            // import. An empty name throws from Substring.
            string prefix = fileName.Substring(0, 1) == "-" ? "-" : "+";
            if (prefix == "-") 
            {
                // Removes the named file from the type's folder if it is present, and still
                // reports Success when it was absent. For example, "-a.jpg" for MissingCar with
                // ArchiveType.None deletes Data\MissingCar\a.jpg.
                fileName = fileName.Substring(1, fileName.Length - 1);
                string filePath = GetDataPath(dataType, archiveType) + fileName;
                if (File.Exists(filePath))
                {
                    File.Delete(filePath);
                }
            }
            else 
            {
                if (!File.Exists(fileName)) 
                {
                    return (int)WebServer.HttpTransferStatus.DataNotExists;
                }
                string localPath = GetDataPath(dataType, archiveType);
                CreateDirectory(localPath);
                // Only the text after the last backslash is kept as the stored name, and an
                // existing file of that name is overwritten.
                File.Copy(fileName, localPath + fileName.Substring(fileName.LastIndexOf("\\") + 1), true);
            }
            return (int)WebServer.HttpTransferStatus.Success;
        }

        public int GetFile(DataType dataType, ArchiveType archiveType, string file, string localPath) 
        {
            // File names equal to the numeric value of a HttpTransferFile member request a
            // generated file instead of a stored one. The version check comes first.
            if (file == ((int)WebServer.HttpTransferFile.VersionFile).ToString()) 
            {
                return CreateVersionFile(dataType, localPath);
            }
            else if (file == ((int)WebServer.HttpTransferFile.DBFile).ToString()) 
            {
                return CreateU3DBFile(dataType, localPath);
            }
            string digestFile = GetDataPath(dataType, archiveType) + file;
            if (!File.Exists(digestFile)) 
            {
                return (int)WebServer.HttpTransferStatus.DataNotExists;
            }
            // localPath is the full destination file name and is overwritten if it exists. Unlike
            // with the generated files, its folder is not created here.
            File.Copy(digestFile, localPath, true);
            return (int)WebServer.HttpTransferStatus.Success;
        }

        private string GetDataPath(DataType dataType, ArchiveType archiveType) 
        {
			
            // The result ends in a backslash so callers can append a file name; for example, Map
            // with ArchiveType.None gives StartupPath\Data\Map\. Any other archive type adds its
            // name as one more folder.
            return Application.StartupPath + "\\" + DATAFOLDER + "\\" + dataType.ToString() + "\\" + (archiveType == ArchiveType.None?"":archiveType.ToString() + "\\");
        }

        private void CreateDirectory(string path) 
        {
            if (!Directory.Exists(path))
            {
                Directory.CreateDirectory(path);
            }
        }

        private void CreateDirectoryForFile(string file) 
        {
            // Creates the folder part of a file path. A path without a backslash gives Substring a
            // length of -1 and throws.
            CreateDirectory(file.Substring(0, file.LastIndexOf("\\")));
        }

        private int CreateVersionFile(DataType dataType, string localPath) 
        {
            // DatabaseType is matched against the data type's integer value as text, and only the
            // first matching row is written.
            DataTable d = Database.ExcDataTable("SELECT * FROM tabradiodbsearchversion WHERE DatabaseType='" + ((int)dataType).ToString() + "'", "");
            if (d == null || d.Rows.Count == 0) 
            {
                return (int)WebServer.HttpTransferStatus.DataNotExists;
            }
            CreateDirectoryForFile(localPath);
            using (StreamWriter sw = new StreamWriter(localPath, false)) 
            {
                sw.WriteLine("Version:" + d.Rows[0]["Version"].ToString());
                sw.WriteLine("SynTime:" + d.Rows[0]["SynTime"].ToString());
                sw.WriteLine("SynType:" + d.Rows[0]["SynType"].ToString());
                sw.Flush();
            }
            return (int)WebServer.HttpTransferStatus.Success;
        }

        private int CreateU3DBFile(DataType dataType, string localPath) 
        {
            // The template u3data.db is read from the type's own folder and copied over localPath,
            // then filled from the main database by the per-type method.
            string flieName = GetDataPath(dataType, ArchiveType.None) + U3DATADBNAME;
            CreateDirectoryForFile(localPath);
            File.Copy(flieName, localPath, true);
            // Tornado keeps the copied template with no rows added. Any type without a case, such
            // as ID, returns 2 after the copy.
            switch (dataType) 
            {
                case DataType.MissingCar:
                    return CreateMissingCarDB(localPath);
                case DataType.MissingPeople:
                    return CreateMissingPeopleDB(localPath);
                case DataType.Suspect:
                    return CreateSuspectDB(localPath);
                case DataType.Tornado:
                    break;
                case DataType.Map:
                    return CreateMapDB(localPath);
                default:
                    return 2;
            }
            return (int)WebServer.HttpTransferStatus.Success;
        }

        private int CreateMissingCarDB(string localPath) 
        {
            // tmpdb opens the copied file while Database stays on the main file. The finally block
            // closes it even when a query or save throws.
            SQLiteDataBase tmpdb = new SQLiteDataBase(localPath);
            try 
            {
                DataTable data = Database.ExcDataTable("SELECT * FROM tabmissingcardetail WHERE Active = 1", "");
                // LIMIT 0 returns only the target table's columns, giving an empty table to fill.
                // Columns are copied by position, so the first eleven must be in the same order in
                // both tables; lock is set to 1 on every copied row.
                DataTable tmp = tmpdb.ExcDataTable("SELECT * FROM tabMissingCarDetail LIMIT 0", "tabMissingCarDetail");
                foreach (DataRow d in data.Rows) 
                {
                    DataRow t = tmp.NewRow();
                    t[0] = d[0];
                    t[1] = d[1];
                    t[2] = d[2];
                    t[3] = d[3];
                    t[4] = d[4];
                    t[5] = d[5];
                    t[6] = d[6];
                    t[7] = d[7];
                    t[8] = d[8];
                    t[9] = d[9];
                    t[10] = d[10];
                    t["lock"] = 1;
                    tmp.Rows.Add(t);
                }
                tmpdb.SaveDataTable(tmp);
            }
            finally 
            {
                tmpdb.Close();
                tmpdb.Dispose();
            }
            return (int)WebServer.HttpTransferStatus.Success;
        }

        private int CreateMissingPeopleDB(string localPath) 
        {
            SQLiteDataBase tmpdb = new SQLiteDataBase(localPath);
            try 
            {
                DataTable data = Database.ExcDataTable("SELECT * FROM tabmissingpeopledetail WHERE Active = 1", "");
                // Same copy as for missing cars but over the first twenty-one columns, again by
                // position and with lock set to 1.
                DataTable tmp = tmpdb.ExcDataTable("SELECT * FROM tabMissingPeopleDetail LIMIT 0", "tabMissingPeopleDetail");
                foreach (DataRow d in data.Rows) 
                {
                    DataRow t = tmp.NewRow();
                    t[0] = d[0];
                    t[1] = d[1];
                    t[2] = d[2];
                    t[3] = d[3];
                    t[4] = d[4];
                    t[5] = d[5];
                    t[6] = d[6];
                    t[7] = d[7];
                    t[8] = d[8];
                    t[9] = d[9];
                    t[10] = d[10];
                    t[11] = d[11];
                    t[12] = d[12];
                    t[13] = d[13];
                    t[14] = d[14];
                    t[15] = d[15];
                    t[16] = d[16];
                    t[17] = d[17];
                    t[18] = d[18];
                    t[19] = d[19];
                    t[20] = d[20];
                    t["lock"] = 1;
                    tmp.Rows.Add(t);
                }
                tmpdb.SaveDataTable(tmp);
            }
            finally 
            {
                tmpdb.Close();
                tmpdb.Dispose();
            }
            return (int)WebServer.HttpTransferStatus.Success;
        }

        private int CreateSuspectDB(string localPath) 
        {
            SQLiteDataBase tmpdb = new SQLiteDataBase(localPath);
            try 
            {
                DataTable data = Database.ExcDataTable("SELECT * FROM tabsuspectdetail WHERE Active = 1", "");
                // Same positional copy of twenty-one columns for suspects, with each row locked.
                DataTable tmp = tmpdb.ExcDataTable("SELECT * FROM tabSuspectDetail LIMIT 0", "tabSuspectDetail");
                foreach (DataRow d in data.Rows) 
                {
                    DataRow t = tmp.NewRow();
                    t[0] = d[0];
                    t[1] = d[1];
                    t[2] = d[2];
                    t[3] = d[3];
                    t[4] = d[4];
                    t[5] = d[5];
                    t[6] = d[6];
                    t[7] = d[7];
                    t[8] = d[8];
                    t[9] = d[9];
                    t[10] = d[10];
                    t[11] = d[11];
                    t[12] = d[12];
                    t[13] = d[13];
                    t[14] = d[14];
                    t[15] = d[15];
                    t[16] = d[16];
                    t[17] = d[17];
                    t[18] = d[18];
                    t[19] = d[19];
                    t[20] = d[20];
                    t["lock"] = 1;
                    tmp.Rows.Add(t);
                }
                tmpdb.SaveDataTable(tmp);
            }
            finally 
            {
                tmpdb.Close();
                tmpdb.Dispose();
            }
            return (int)WebServer.HttpTransferStatus.Success;
        }

        private int CreateMapDB(string localPath) 
        {
            SQLiteDataBase tmpdb = new SQLiteDataBase(localPath);
            try 
            {
                // Active areas are copied first, nine columns each, then the tabmap rows of those
                // areas, seven columns each. Neither table gets a lock value, and tabmapgrid rows
                // are not written.
                DataTable data = Database.ExcDataTable("SELECT * FROM tabmaparea WHERE Active = 1", "");
                DataTable tmp = tmpdb.ExcDataTable("SELECT * FROM tabMapArea LIMIT 0", "tabMapArea");
                foreach (DataRow d in data.Rows) 
                {
                    DataRow t = tmp.NewRow();
                    t[0] = d[0];
                    t[1] = d[1];
                    t[2] = d[2];
                    t[3] = d[3];
                    t[4] = d[4];
                    t[5] = d[5];
                    t[6] = d[6];
                    t[7] = d[7];
                    t[8] = d[8];
                    tmp.Rows.Add(t);
                }
                tmpdb.SaveDataTable(tmp);
                data = Database.ExcDataTable("SELECT * FROM tabmap WHERE areaid in (SELECT id FROM tabmaparea WHERE Active = 1)", "");
                tmp = tmpdb.ExcDataTable("SELECT * FROM tabMap LIMIT 0", "tabMap");
                foreach (DataRow d in data.Rows) 
                {
                    DataRow t = tmp.NewRow();
                    t[0] = d[0];
                    t[1] = d[1];
                    t[2] = d[2];
                    t[3] = d[3];
                    t[4] = d[4];
                    t[5] = d[5];
                    t[6] = d[6];
                    tmp.Rows.Add(t);
                }
                tmpdb.SaveDataTable(tmp);

            }
            finally 
            {
                tmpdb.Close();
                tmpdb.Dispose();
            }
            return (int)WebServer.HttpTransferStatus.Success;
        }


        #region IDisposable Members

        /// <summary>
        /// The field is nulled after disposing, so a later query through Database opens a new
        /// connection instead of using the disposed one.
        /// </summary>
        public void Dispose() 
        {
            if (database != null) 
            {
                database.Dispose();
                database = null;
            }
        }

        #endregion
    }
}
