/*
 * Opens a fresh SQLiteDB handle for each query or statement and closes it afterward, so no handle
 * stays open between calls. Tables are loaded with select * into DataTables. Edited DataTables are
 * written back by turning each Added, Deleted or Modified row into INSERT, DELETE or UPDATE text,
 * with every value quoted as a string literal. DELETE and UPDATE match a row on all of its
 * original column values rather than on a key. DbStruct parses the schema lazily, and the parse
 * reads sqlite_master through a separate SQLiteDataBase.
 */
using System;
using System.Data;
using System.IO;
using Raldafen.SQLite;

namespace ValnoLia.U3.SQLite
{
    /// <summary>
    /// 数据库操作类
    /// </summary>
    public class SQLiteDataBase : IDisposable
    {
        String m_connectionstring;
        /// <summary>
        /// 数据库连接字符串
        /// </summary>
        public String ConnectionString { get { return m_connectionstring; } }

        /// <summary>
        /// Tracks whether m_sqliteDB currently holds an open handle.
        /// </summary>
        private ConnectionState m_state;
        /// <summary>
        /// 数据库连接状态
        /// </summary>
        public ConnectionState State
        {
            get
            {
                // Reports Closed whenever no SQLiteDB object exists, such as after Dispose.
                if (m_sqliteDB == null) m_state = ConnectionState.Closed;
                return m_state;
            }
        }

        /// <summary>
        /// Starts every instance in the Closed state.
        /// </summary>
        private SQLiteDataBase()
        {
            m_state = ConnectionState.Closed;
        }

        public SQLiteStruct DbStruct
        {
            get
            {
                // Parsed on first access and cached. The parse opens the file once more through
                // its own SQLiteDataBase.
                if (m_dbstruct == null) m_dbstruct = new SQLiteStruct(ConnectionString);
                return m_dbstruct;
            }
        }

        /// <summary>
        /// 根据数据库文件名初始化
        /// </summary>
        /// <param name="connectionString"></param>
        public SQLiteDataBase(String connectionString)
            : this()
        {
            // Throws when the path is null or is not an existing file. Nothing is opened here.
            if (connectionString == null || !File.Exists(connectionString))
                throw new Exception("db file is not exists:"+connectionString);
            m_connectionstring = connectionString;
        }
        /// <summary>
        /// 打开数据库
        /// </summary>
        private void Open()
        {
            if (State == ConnectionState.Closed)
            {
                // Replaces m_sqliteDB on each Open. The previous object's handle was already
                // closed by Close.
                m_sqliteDB = new SQLiteDB(ConnectionString);
                m_state = ConnectionState.Open;
            }
        }
        /// <summary>
        /// 关闭数据库
        /// </summary>
        public void Close()
        {
            // Closes the handle but keeps the SQLiteDB object, so State depends on m_state from
            // here on.
            if (State != ConnectionState.Closed)
            {
                m_sqliteDB.Close();
                m_state = ConnectionState.Closed;
            }
        }
        /// <summary>
        /// 数据库SQLite接口
        /// </summary>
        private SQLiteDB m_sqliteDB;
        /// <summary>
        /// 数据库结构描述
        /// </summary>
        private SQLiteStruct m_dbstruct;
        /// <summary>
        /// 释放数据库实例
        /// </summary>
        public void Dispose()
        {
            // Close runs first, then the handle object, the path and the cached schema are
            // dropped.
            Close();
            if (m_sqliteDB != null)
            {
                m_sqliteDB.Dispose();
                m_connectionstring = null;
                m_dbstruct = null;
                m_sqliteDB = null;
            }
        }
        /// <summary>
        /// 析构
        /// </summary>
        ~SQLiteDataBase()
        {
            // Runs the same cleanup as Dispose for an object that was never disposed. Close checks
            // State, so repeating it is harmless.
            Close();
            Dispose();
        }
        /// <summary>
        /// 执行查询语句，得到DataTable
        /// </summary>
        /// <param name="sql"></param>
        /// <returns></returns>
        public DataTable ExcDataTable(string sql, string tableName)
        {
            try
            {
                // Opens for this one call. The finally block closes again even when the query
                // throws.
                Open();
                DataTable dt = m_sqliteDB.GetTableBySQL(sql);
                // Gives an empty result the schema's column names, so callers can add rows to it.
                // An unknown or empty tableName makes DbStruct return null, and the table stays
                // without columns.
                if (dt.Rows.Count == 0 && dt.Columns.Count == 0)
                {
                    FillNullTable(dt, DbStruct[tableName]); 
                }
                dt.TableName = tableName;
                return dt;
            }
            finally
            {
                Close();
            }
        }
        /// <summary>
        /// 执行查询语句，得到不带表名的DataTable
        /// </summary>
        public DataTable ExcDataTable(string sql)
        {
            return ExcDataTable(sql, "");
        }
        /// <summary>
        /// 执行查询语句
        /// </summary>
        /// <param name="sql"></param>
        public void ExeNonQuery(string sql)
        {
            try
            {
                Open();
                // The object argument is passed along, but SQLiteAPI.SQLiteExec never hands it to
                // native code.
                m_sqliteDB.ExecuteSQL(sql,new Object());
            }
            catch (Exception e)
            {
                throw e;
            }
            finally
            {
                Close();
            }
        }
        /// <summary>
        /// 根据表名加载表数据
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public DataTable GetTableByName(string tableName)
        {
            // sqlite_master is allowed through even though it is never listed in DbStruct, because
            // the schema is built from its rows.
            if(DbStruct[tableName] == null && tableName.ToLower() != SQLiteStruct.SQLiteMASTER)
            {
                throw new Exception("Table not exists in " + ConnectionString);
            }
            string sql = string.Format("select * from {0}", tableName);
            DataTable tab = ExcDataTable(sql, tableName);
            return tab;
        }
        /// <summary>
        /// 将DataTable保存到数据库中
        /// </summary>
        /// <param name="table"></param>
        public void SaveDataTable(DataTable table)
        {
            // An empty TableName is rejected, because it names the target of every generated
            // statement.
            if (table.TableName == string.Empty)
            {
                throw new Exception("table the TableName is null can not save");
            }
            // The name must match a parsed schema table exactly, case-sensitively.
            if (DbStruct[table.TableName] == null)
            {
                throw new Exception(string.Format("Table {0} not exists in {1}", table.TableName, ConnectionString));
            }
            //检测这张表的所有RowState状态的行
            //并执行相应操作
            foreach (DataRow row in table.Rows)
            {
                // Unchanged rows are skipped. Each handler runs its own statement with its own
                // open and close, so a failure midway leaves earlier rows already written.
                switch (row.RowState)
                {
                    case DataRowState.Added:
                        InsertRow(row);
                        break;
                    case DataRowState.Deleted:
                        DeleteRow(row);
                        break;
                    case DataRowState.Modified:
                        ModifieRow(row);
                        break;
                }
            }
            // Removes deleted rows from the table and marks all others Unchanged. This happens
            // only when every row succeeded.
            table.AcceptChanges();
        }
        /// <summary>
        /// 将DataTable列表保存到数据库
        /// </summary>
        /// <param name="tablist"></param>
        public void SaveDataTable(DataTable[] tablist)
        {
            // Saved in array order. An exception stops the loop, leaving later tables unsaved.
            for (int i = 0; i < tablist.Length; i++)
            {
                SaveDataTable(tablist[i]);
            }
        }
        /// <summary>
        /// 处理增加行记录操作
        /// </summary>
        /// <param name="row"></param>
        private void InsertRow(DataRow row)
        {
            DataTable tab = row.Table;
            DataColumnCollection dcc = tab.Columns;

            string names = "";
            string values = "";

            // Lists every column in order. Each value becomes a quoted text literal with single
            // quotes doubled, so O'Neil becomes 'O''Neil'.
            for (int i = 0; i < dcc.Count; i++)
            {
                names += dcc[i].ColumnName + ",";
                // DBNull converts to an empty string, so a null cell is inserted as ''.
                string value = row[i].ToString().Replace("'", "''");
                SQLiteTable tTable = DbStruct[tab.TableName];
                // For a key column whose declared type contains integer, the value -1 is written
                // as NULL. SQLite then picks the next rowid for an INTEGER PRIMARY KEY. The
                // assigned key is not read back into the row.
                if (tTable != null && tTable.KeyField!=null&& tTable.KeyField.FieldName.ToLower() == dcc[i].ColumnName.ToLower() &&
                    tTable.KeyField.Type.ToLower().IndexOf("integer") >= 0 && value == "-1")
                {
                    values += "null,";
                }
                else
                {
                    values += string.Format("'{0}',", value);
                }
            }
            if (names != string.Empty && values != string.Empty)
            {
                // Drops the trailing comma left by the loop.
                if (names.EndsWith(",")) names = names.Substring(0, names.Length - 1);
                if (values.EndsWith(",")) values = values.Substring(0, values.Length - 1);
                string sql = string.Format("insert into {0} ({1}) values ({2})", tab.TableName, names, values);
                ExeNonQuery(sql);
                // The inserted row becomes Unchanged right away, so it is not inserted again if a
                // later row fails.
                row.AcceptChanges();
            }
        }
        /// <summary>
        /// "column = original value and "; a DBNull value, read from NULL or from empty text, matches
        /// either.
        /// </summary>
        private static string OriginalCondition(DataRow row, DataColumn column)
        {
            // Example: original "Bob" in column name gives name='Bob' and; DBNull gives (name is
            // null or name='') and.
            object original = row[column, DataRowVersion.Original];
            return original == DBNull.Value
                ? string.Format("({0} is null or {0}='') and ", column.ColumnName)
                : string.Format("{0}='{1}' and ", column.ColumnName, original.ToString().Replace("'", "''"));
        }
        /// <summary>
        /// 执行删除行记录操作
        /// </summary>
        /// <param name="row"></param>
        private void DeleteRow(DataRow row)
        {
            DataTable tab = row.Table;
            DataColumnCollection dcc = tab.Columns;
            string conditions = "";
            for (int i = 0; i < dcc.Count; i++)
            {
                // The row is matched on every column's original value, so all identical copies are
                // deleted together.
                conditions += OriginalCondition(row, dcc[i]);
            }
            // A table with no columns produces no statement.
            if (conditions != string.Empty)
            {
                // Cuts the final four characters, "and ", and leaves one trailing space before the
                // end of the SQL.
                conditions = conditions.Substring(0, conditions.Length - 4);
                string sql = string.Format("delete from {0} where {1}", tab.TableName, conditions);
                ExeNonQuery(sql);
            }
        }
        /// <summary>
        /// 执行修改操作
        /// </summary>
        /// <param name="row"></param>
        private void ModifieRow(DataRow row)
        {
            DataTable tab = row.Table;
            DataColumnCollection dcc = tab.Columns;
            bool isModified = false;
            string conditions = "";
            string memorys = "";
            for (int i = 0; i < dcc.Count; i++)
            {
                // SET lists every column, changed or not, with its current value. DBNull is
                // written as ''.
                memorys += string.Format("{0}='{1}',", dcc[i].ColumnName, row[i, DataRowVersion.Current].ToString().Replace("'", "''"));
                conditions += OriginalCondition(row, dcc[i]);
                // Changes are detected by comparing text, so the same value in a different type
                // counts as unchanged.
                if (!isModified && row[i, DataRowVersion.Current].ToString() != row[i, DataRowVersion.Original].ToString())
                {
                    isModified = true;
                }
            }
            //内存表无修改，忽略此请求
            if (!isModified)
            {
                // A row whose text is unchanged is accepted without any write to the database.
                row.AcceptChanges();
            }
            else if (memorys != string.Empty && memorys != string.Empty)
            {
                memorys = memorys.Substring(0, memorys.Length - 1);
                // Cuts the final five characters, " and ", with its leading space.
                conditions = conditions.Substring(0, conditions.Length - 5);
                string sql = string.Format("update {0} set {1} where {2}", tab.TableName, memorys, conditions);
                ExeNonQuery(sql);
                row.AcceptChanges();
            }
        }

        /// <summary>
        /// Adds the schema's field names as string-typed columns. A null schema leaves the table as
        /// it is.
        /// </summary>
        private void FillNullTable(DataTable tab, SQLiteTable st)
        {
            if (tab == null) tab = new DataTable();
            if (st == null) return;
            for(int i=0; i<st.FieldList.Count;i++)
            {
                tab.Columns.Add(st.FieldList[i].FieldName);
            }
        }

        /// <summary>
        /// Loads every schema table in full, each through its own open and close, into a new
        /// DataSet.
        /// </summary>
        public DataSet FillDataSet()
        {
            DataSet ds = new DataSet();
            DataTable table = null;
            foreach (SQLiteTable st in DbStruct.TableList)
            {
                table = GetTableByName(st.TableName);
                ds.Tables.Add(table);
            }
            return ds;
        }

    }
}
