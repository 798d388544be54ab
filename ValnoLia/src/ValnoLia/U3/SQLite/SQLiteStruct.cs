/*
 * Describes the tables of one SQLite file. It reads the sqlite_master rows of type table and
 * passes each row's sql text to SqlParser.ParseSQLiteTable. The constructor does all the work: it
 * checks that the file exists, then loads the list once; later schema changes in the file are not
 * picked up. Name lookups go through the indexer.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.IO;

namespace ValnoLia.U3.SQLite
{
    /// <summary>
    /// 描述一个SQLite数据库文件
    /// </summary>
    public class SQLiteStruct : IDisposable
    {
        /// <summary>
        /// 系统表名
        /// </summary>
        public const string SQLiteMASTER = "sqlite_master";
        protected string m_dbPath;
        /// <summary>
        /// 数据库文件路径
        /// </summary>
        public string DbPath
        {
            get { return m_dbPath; }
        }
        private IList<SQLiteTable> m_tableList;
        /// <summary>
        /// 此数据库文件描述的表列表
        /// </summary>
        public IList<SQLiteTable> TableList
        {
            get { return m_tableList; }
        }
        /// <summary>
        /// 根据表名得到表结构描述
        /// </summary>
        /// <param name="tableName"></param>
        /// <returns></returns>
        public SQLiteTable this[string tableName]
        {
            get
            {
                // Exact, case-sensitive comparison, where the first match wins. Returns null when
                // no table matches.
                foreach (SQLiteTable tTable in TableList)
                {
                    if (tTable.TableName == tableName) return tTable;
                }
                return null;
            }
        }
        /// <summary>
        /// 初始化数据库结构
        /// </summary>
        /// <param name="connectionString"></param>
        public SQLiteStruct(string connectionString)
        {
            m_dbPath = connectionString;
            // The path is stored before the check, so DbPath holds it even when the constructor
            // throws.
            if (connectionString == null || !File.Exists(connectionString))
                throw new Exception("db file is not exists");
            FillTableList();
        }
        /// <summary>
        /// 得到数据库系统表
        /// </summary>
        /// <returns></returns>
        private DataTable GetMasterTable()
        {
            // A separate SQLiteDataBase opens and closes the file inside ExcDataTable, so the
            // Close that follows finds it already closed.
            SQLiteDataBase db = new SQLiteDataBase(DbPath);
            // Only rows of type table are read, so views, indexes and sqlite_master itself never
            // appear in TableList.
            DataTable db_Master = db.ExcDataTable("select * from sqlite_master where type='table'", SQLiteMASTER);
            db.Close();
            return db_Master;
        }
        /// <summary>
        /// 从数据库系统表中解析数据库表结构描述
        /// </summary>
        private void FillTableList()
        {
            if (m_tableList == null) m_tableList = new List<SQLiteTable>();
            DataTable db_master = GetMasterTable();
            SqlParser parser = new SqlParser();
            SQLiteTable table = null;
            foreach (DataRow row in db_master.Rows)
            {
                table = parser.ParseSQLiteTable((row["sql"].ToString()));
                m_tableList.Add(table);
            }
        }

        public void Dispose()
        {
            // Empties the list but leaves TableList non-null, so indexer lookups afterward return
            // null.
            TableList.Clear();
        }
    }
}
