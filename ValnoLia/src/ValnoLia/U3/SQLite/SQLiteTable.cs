/*
 * Describes one table's schema: its name, primary key name and field list, as filled in by the
 * parser. KeyField resolves PrimaryKey to its SQLiteField on first use, by case-insensitive name,
 * and caches the result. SQLiteDataBase uses that key field when deciding how to insert new rows.
 */
using System;
using System.Collections.Generic;

namespace ValnoLia.U3.SQLite
{
    /// <summary>
    /// 描述表结构
    /// </summary>
    public class SQLiteTable
    {
        private string m_tableName;
        /// <summary>
        /// 表名
        /// </summary>
        public string TableName
        {
            get { return m_tableName; }
            set { m_tableName = value; }
        }
        private string m_primaryKey;
        /// <summary>
        /// 主键名
        /// </summary>
        public string PrimaryKey
        {
            get { return m_primaryKey; }
            set { m_primaryKey = value; }
        }
        /// <summary>
        /// Cache for KeyField. It is not reset when PrimaryKey or FieldList are later reassigned. A
        /// failed lookup leaves it null, so the search runs again next time.
        /// </summary>
        private SQLiteField keyField = null;
        /// <summary>
        /// 主键,可以为空(简易表结构无设置主键信息)
        /// </summary>
        public SQLiteField KeyField
        {
            get
            {
                // With no primary key name, there is no key field.
                if (PrimaryKey == null)
                {
                    return null;
                }
                if (keyField == null)
                {
                    foreach (SQLiteField field in FieldList)
                    {
                        if (field.FieldName.ToLower() == PrimaryKey.ToLower())
                        {
                            keyField = field;
                            break;
                        }
                    }
                }
                return keyField;
            }
        }
        private IList<SQLiteField> m_fieldList;
        /// <summary>
        /// 表字段描述列表
        /// </summary>
        public IList<SQLiteField> FieldList
        {
            get { return m_fieldList; }
            set { m_fieldList = value; }
        }
        /// <summary>
        /// Counts entries in FieldList and throws if FieldList has been set to null.
        /// </summary>
        public int FieldCount { get { return FieldList.Count; } }

        public SQLiteTable()
        {
            // Starts as an empty list, so FieldList is non-null unless the setter is given null.
            m_fieldList = new List<SQLiteField>();
        }
    }
}
