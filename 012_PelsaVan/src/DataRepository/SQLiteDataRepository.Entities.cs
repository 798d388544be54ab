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
    /// enum is read back from its number or name.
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

        private static string SqlValue(object value)
        {
            if (value == null)
                return "NULL";
            if (value is bool)
                return (bool)value ? "1" : "0";
            return "'" + EscapeSqlText(Convert.ToString(value, CultureInfo.InvariantCulture)) + "'";
        }
    }
}
