/*
 * Holds every table of one SQLite file in memory as DataTables, loaded through SQLiteDataBase. One
 * shared instance is exposed through Instance. Open closes any previous database, builds a new
 * SQLiteDataBase and loads each table listed in its DbStruct. Edits go to the in-memory tables and
 * are written back by SaveTableList or discarded by RollBack. GetIdentity derives a next integer
 * key from the loaded rows, and Find does case-insensitive value lookups. TableList and DataBase
 * are null before a successful Open and again after Close, so most members need Open first.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using ValnoLia.U3.SQLite;
namespace ValnoLia.U3.DataLayer
{
    /// <summary>
    /// 数据库操作类
    /// </summary>
    public class ParamBuffer
    {
        private string  m_connection;

        /// <summary>
        /// Null until the first Open, and set back to null by Close.
        /// </summary>
        private List<DataTable> m_tableList;

        /// <summary>
        /// Null until Open succeeds in constructing it, and set back to null by Close.
        /// </summary>
        private SQLiteDataBase m_database;

        /// <summary>
        /// 数据库连接
        /// </summary>
        public string Connection
        {
            get { return m_connection; }
            set { m_connection = value; }
        }
        /// <summary>
        /// 数据表列表
        /// </summary>
        public List<DataTable> TableList
        {
            get { return m_tableList; }
        }
        /// <summary>
        /// 数据库实例
        /// </summary>
        protected SQLiteDataBase DataBase
        {
            get { return m_database; }
        }
        /// <summary>
        /// 根据表名得到指定表
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public DataTable this[string tableName]
        {
            // Matches TableName exactly and case-sensitively. A missing name throws instead of
            // returning null.
            get 
            {
                DataTable tbl = TableList.Find(delegate(DataTable tab)
                {
                    return tab.TableName == tableName;
                });
                if (tbl == null) throw new Exception(string.Format("{0} is not exists", tableName));
                return tbl; 
            }
        }

        /// <summary>
        /// Private, so instances come only from Instance or from an object assigned to it.
        /// </summary>
        private ParamBuffer()
        {
        }

        /// <summary>
        /// 使用默认数据库连接打开数据库，如果
        /// 已经打开的数据库则先关闭此数据库并
        /// 创建新的数据库实例
        /// </summary>
        /// <returns></returns>
        public bool Open()
        {
            // Reopens whatever Connection holds. If it is null or names no file, the
            // SQLiteDataBase constructor throws and this returns false.
            return Open(Connection);
        }
        /// <summary>
        /// 打开指定数据库文件,并获得所有数据表集合
        /// </summary>
        /// <param name="connection"></param>
        /// <returns></returns>
        public bool Open(string connection)
        {
            // Any failure is swallowed and reported as false. The previous database is closed
            // first, so a failed Open can leave DataBase null or TableList only partly filled.
            try
            {
                if (DataBase != null) Close();
                m_connection = connection;
                // The constructor only checks that the file exists. The file itself is opened anew
                // for each query.
                m_database = new SQLiteDataBase(Connection);
                FillTableList();
            }
            catch { return false; }
            return true;
        }
        /// <summary>
        /// 从数据库中获得所有指定的Table集合
        /// </summary>
        private void FillTableList()
        {
            if(m_tableList == null)
            {
                m_tableList = new List<DataTable>();
            }
            // Reuses the existing list object when one is present.
            if (m_tableList.Count > 0) m_tableList.Clear();
            // The first DbStruct access parses the schema by reading sqlite_master. The list holds
            // only entries of type table.
            foreach (SQLiteTable st in DataBase.DbStruct.TableList)
            {
                FillTable(st);
            }
        }
        /// <summary>
        /// 从数据库中获得指定表结构填入集合中
        /// </summary>
        /// <param name="st"></param>
        private void FillTable(SQLiteTable st)
        {
            // Loads every row of the table through select *.
            m_tableList.Add(DataBase.GetTableByName(st.TableName));
        }
        /// <summary>
        /// 将所有数据表的变化保存到数据库
        /// </summary>
        /// <returns></returns>
        public bool SaveTableList()
        {
            // A null TableList means Open was never called or Close has run.
            if (TableList == null) throw new Exception("Open parambuff at first");
            try
            {
                // Tables are saved one by one. If one fails, this returns false, but earlier
                // tables are already written and accepted.
                DataBase.SaveDataTable(TableList.ToArray());
            }
            catch
            { return false; }
            return true;
        }

        public int GetIdentity(string tableName)
        {
            // Fetched so that a table missing from the buffer throws before the schema is
            // consulted.
            DataTable tab = this[tableName];
            SQLiteTable sTable = DataBase.DbStruct[tableName];

            if (sTable.PrimaryKey == null || sTable.PrimaryKey == string.Empty)
            {
                throw new Exception(string.Format("{0} primarykey not setting",tableName));
            }
            return GetIdentity(tableName, sTable.PrimaryKey);
        }

        public int GetIdentity(string tableName, string field)
        {
            
            DataTable tab = this[tableName];
            // An empty table yields 1.
            if (tab.Rows.Count == 0) return 1;

            try
            {
                // Deleted rows count through their Original version, because their current version
                // cannot be read. A just-deleted key is therefore not handed out again before
                // saving. Example: ids 3, 7 (deleted) and 5 give 8.
                int identity = -1;
                for (int i = 0; i < tab.Rows.Count; i++)
                {
                    if (tab.Rows[i].RowState == DataRowState.Deleted)
                    {
                        int original = Convert.ToInt32(tab.Rows[i][field, DataRowVersion.Original]);
                        if (identity < original) identity = original;
                    }
                    else if(identity < Convert.ToInt32(tab.Rows[i][field]))
                    {
                        identity = Convert.ToInt32(tab.Rows[i][field]);
                    }
                }
                return identity + 1;
            }
            catch (FormatException)
            {
                // Text in the field that cannot be parsed as an integer is reported with the table
                // and field names.
                throw new Exception(string.Format("{0} field {1} type is not integer",tableName, field));
            }
           
        }
        /// <summary>
        /// 清除所有数据表
        /// </summary>
        public void Clear()
        {
            // Empties the in-memory list only and does not touch the database file.
            TableList.Clear();
        }
        /// <summary>
        /// 关闭数据库
        /// </summary>
        public void Close()
        {
            if (DataBase != null)
            {
                // Disposing closes any open handle and drops the cached schema.
                DataBase.Dispose();
                m_database = null;
            }
            if (TableList != null)
            {
                TableList.Clear();
                m_tableList = null;
            }
        }
        /// <summary>
        /// 判断数据表列表中的数据表数据是否发生了改变
        /// </summary>
        /// <returns></returns>
        public bool HasChanged()
        {
            foreach (DataTable tab in TableList)
            {
                // GetChanges returns null when nothing is pending.
                DataTable changedTab = tab.GetChanges();
                if (changedTab == null || changedTab.Rows.Count == 0) continue;
                foreach (DataRow row in changedTab.Rows)
                {
                    if (row.RowState == DataRowState.Added || row.RowState == DataRowState.Deleted)
                        return true;
                    // A Modified row counts only if some column's text differs from its original.
                    // Setting 'a' to 'b' and back to 'a' leaves RowState Modified, yet this still
                    // returns false.
                    if (row.RowState == DataRowState.Modified)
                    {
                        for(int i=0;i<changedTab.Columns.Count;i++)
                        {
                            if(row[i, DataRowVersion.Current].ToString() !=
                                row[i, DataRowVersion.Original].ToString())
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }
        /// <summary>
        /// 从指定数据表中根据字段名称和值查询记录
        /// </summary>
        /// <param name="tableName"></param>
        /// <param name="filed"></param>
        /// <param name="value"></param>
        /// <returns></returns>
        public DataRow[] Find(string tableName, string filed, string value)
        {
            DataTable tab = this[tableName];
            // Sized for every row, then trimmed to the number of matches.
            DataRow[] rows = new DataRow[tab.Rows.Count];
            int i = 0;
            foreach (DataRow row in tab.Rows)
            {
                if (row.RowState == DataRowState.Deleted) continue;
                // Case-insensitive text comparison. DBNull converts to an empty string, so
                // searching for "" also matches null cells.
                if (string.Compare(row[filed].ToString(), value, true) == 0)
                {
                    rows[i] = row;
                    i++;
                }
            }
            DataRow[] nrows = new DataRow[i];
            Array.Copy(rows, nrows, i);
            return nrows;
        }
        /// <summary>
        /// Backing field of Instance. The setter can replace it, including with null, after which
        /// the next get creates a fresh instance.
        /// </summary>
        static ParamBuffer m_pb;
        /// <summary>
        /// 得到参数缓存的实例
        /// </summary>
        public static ParamBuffer Instance
        {
            get
            {
                if (m_pb == null) m_pb = new ParamBuffer();
                return m_pb;
            }
            set { m_pb = value; }
        }
        /// <summary>
        /// 取消对所有表的修改操作
        /// </summary>
        public void RollBack()
        {
            // Restores original values, removes added rows and revives deleted ones, back to the
            // last load or save.
            foreach (DataTable tab in TableList)
            {
                tab.RejectChanges();
            }
        }

    }
}
