/*
 * Holds one column of a parsed table schema: name, declared type text, default, not-null flag,
 * remark and owning table name. SQLiteTable.KeyField matches FieldName against PrimaryKey
 * case-insensitively. SQLiteDataBase.InsertRow lower-cases Type and searches it for integer to
 * decide whether -1 becomes NULL.
 */
using System;

namespace ValnoLia.U3.SQLite
{
    /// <summary>
    /// 数据表字段
    /// </summary>
    public class SQLiteField
    {
        private string m_fieldName;
        /// <summary>
        /// 字段名称
        /// </summary>
        public string FieldName
        {
            get { return m_fieldName; }
            set { m_fieldName = value; }
        }
        /// <summary>
        /// Kept as the declared text without normalization, so callers lower-case it before
        /// comparing.
        /// </summary>
        private string m_type;
        /// <summary>
        /// 字段类型
        /// </summary>
        public string Type
        {
            get { return m_type; }
            set { m_type = value; }
        }
        private string m_default;
        /// <summary>
        /// 字段的默认值
        /// </summary>
        public string Default
        {
            get { return m_default; }
            set { m_default = value; }
        }

        /// <summary>
        /// Defaults to false, so a field counts as nullable unless the parser sets it.
        /// </summary>
        private bool m_notNull = false;
        /// <summary>
        /// 字段值是否可以为null
        /// </summary>
        public bool NotNull
        {
            get { return m_notNull; }
            set { m_notNull = value; }
        }

        private string m_remark;
        /// <summary>
        /// 字段描述
        /// </summary>
        public string Remark
        {
            get { return m_remark; }
            set { m_remark = value; }
        }

        private string m_tableName;
        /// <summary>
        /// 字段所属表
        /// </summary>
        public string TableName
        {
            get { return m_tableName; }
            set { m_tableName = value; }
        }
    }
}
