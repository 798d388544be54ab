using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Reflection;

namespace PelsaVan.DataRepository
{
    /// <summary>
    /// Rows to entities and entities to rows: a column and a settable public property of the same
    /// name carry the same value. SQLite hands every value back as text; a bool is kept as 1 or 0; an
    /// enum is kept as its number and read back from its number or name.
    /// </summary>
    public partial class SQLiteDataRepository
    {
        /// <summary>
        /// Doubles each single quote so the value fits inside a '...' SQL literal, e.g. O'Neil
        /// becomes O''Neil. A null value becomes an empty string, so callers never see "null" text
        /// in the statement.
        /// </summary>
        protected static string EscapeSqlText(object value)
        {
            return value == null ? "" : value.ToString().Replace("'", "''");
        }

        /// <summary>
        /// One new T a row of the query; a NULL column leaves the property as it is.
        /// </summary>
        protected List<T> ExcList<T>(string sql) where T : new()
        {
            DataTable dt = ExcDataTable(sql);
            List<T> list = new List<T>();
            foreach (DataRow row in dt.Rows)
            {
                T item = new T();
                foreach (DataColumn column in dt.Columns)
                {
                    PropertyInfo property = typeof(T).GetProperty(column.ColumnName);
                    if (property == null || !property.CanWrite || row.IsNull(column))
                        continue;
                    string text = row[column].ToString();
                    // an empty text is no number
                    if (text == "" && property.PropertyType != typeof(string))
                        continue;
                    object value = property.PropertyType == typeof(bool)
                        ? (object)(text == "1")
                        : property.PropertyType.IsEnum ? Enum.Parse(property.PropertyType, text)
                        : Convert.ChangeType(text, property.PropertyType, CultureInfo.InvariantCulture);
                    property.SetValue(item, value, null);
                }
                list.Add(item);
            }
            return list;
        }

        /// <summary>
        /// The first entity of the query, or null when it gives no row.
        /// </summary>
        protected T ExcFirst<T>(string sql) where T : class, new()
        {
            return ExcList<T>(sql).FirstOrDefault();
        }

        /// <summary>
        /// "insert into table (...) values (...);" with the settable public properties of item.
        /// </summary>
        protected static string InsertSql(string table, object item)
        {
            PropertyInfo[] properties = item.GetType().GetProperties().Where(p => p.CanWrite).ToArray();
            string[] values = properties.Select(p => SqlValue(p.GetValue(item, null))).ToArray();
            return string.Format("insert into {0} ({1}) values ({2});", table,
                string.Join(",", properties.Select(p => p.Name).ToArray()), string.Join(",", values));
        }

        /// <summary>
        /// "delete from table;" and an insert of each item: the table then holds these items only.
        /// </summary>
        protected static string ReplaceSql(string table, IEnumerable<object> items)
        {
            return "delete from " + table + ";" + string.Concat(items.Select(item => InsertSql(table, item)).ToArray());
        }

        /// <summary>
        /// ReplaceSql in a transaction of its own.
        /// </summary>
        protected bool Replace(string table, IEnumerable<object> items)
        {
            return ExeNonQuery("begin;" + ReplaceSql(table, items) + "commit;");
        }

        /// <summary>
        /// "update table set ... where key = ...;" with the settable public properties of item; the
        /// row is the one whose key column holds the item's property of that name.
        /// </summary>
        protected static string UpdateSql(string table, object item, string key)
        {
            PropertyInfo[] properties = item.GetType().GetProperties().Where(p => p.CanWrite).ToArray();
            string[] values = properties.Select(p => p.Name + " = " + SqlValue(p.GetValue(item, null))).ToArray();
            return string.Format("update {0} set {1} where {2} = {3};", table, string.Join(",", values), key,
                SqlValue(item.GetType().GetProperty(key).GetValue(item, null)));
        }

        /// <summary>
        /// "delete from table;" and an insert of each row of dt with its columns: the table then
        /// holds these rows only.
        /// </summary>
        protected static string ReplaceSql(string table, DataTable dt)
        {
            string columns = string.Join(",", dt.Columns.Cast<DataColumn>().Select(c => c.ColumnName).ToArray());
            return "delete from " + table + ";" + string.Concat(dt.Rows.Cast<DataRow>().Select(row => string.Format("insert into {0} ({1}) values ({2});",
                table, columns, string.Join(",", row.ItemArray.Select(SqlValue).ToArray()))).ToArray());
        }

        /// <summary>
        /// The statement of format with each value put in as a SQL literal ('...' with its quotes
        /// doubled, or NULL), never as raw text: the values are the statement's parameters.
        /// </summary>
        protected static string Sql(string format, params object[] values)
        {
            return string.Format(format, values.Select(SqlValue).ToArray());
        }

        private static string SqlValue(object value)
        {
            if (value == null || value is DBNull)
                return "NULL";
            if (value is bool)
                return (bool)value ? "1" : "0";
            if (value is Enum)
                return Convert.ToInt64(value).ToString(CultureInfo.InvariantCulture);
            return "'" + EscapeSqlText(Convert.ToString(value, CultureInfo.InvariantCulture)) + "'";
        }
    }
}
