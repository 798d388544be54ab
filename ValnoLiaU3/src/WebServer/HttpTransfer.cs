/*
 * Models what the data engine and web server return: a numeric status and the tables of
 * getXmlByTable.php. HttpTransferData turns one table element into a DataTable, adding one column
 * for each column element and then one row for each record, with each child element filling the
 * column of the same name.
 */
using System.Collections.Generic;
using System.Data;
using System.Xml;

namespace ValnoLia.U3.WebServer
{
    /// <summary>
    /// 数据引擎和Web服务器的结果；服务器以数字文本返回
    /// </summary>
    public enum HttpTransferStatus
    {
        UnknowServer = -4,
        UnknowData = -3,
        /// <summary>
        /// http连接错误
        /// </summary>
        ConnectFail = -2,
        Fail = -1,
        Success = 0,
        DataNotExists = 1,
        UnknowType = 2
    }

    /// <summary>
    /// GetFile的文件名为其数字时，取的是生成的文件
    /// </summary>
    public enum HttpTransferFile
    {
        /// <summary>
        /// 数据类型的版本文件（Version、SynTime、SynType）
        /// </summary>
        VersionFile,
        /// <summary>
        /// 数据类型的U3数据库（有效的记录）
        /// </summary>
        DBFile
    }

    /// <summary>
    /// getXmlByTable.php的结果
    /// </summary>
    public class HttpTransferResult
    {
        public HttpTransferStatus Status { get; set; }

        public List<HttpTransferData> DataList { get; set; }
    }

    /// <summary>
    /// getXmlByTable.php返回的一个表：
    /// &lt;table error="0"&gt;&lt;name&gt;表名&lt;/name&gt;&lt;columns&gt;&lt;column&gt;列名&lt;/column&gt;...&lt;/columns&gt;
    /// &lt;records&gt;&lt;record&gt;&lt;列名&gt;值&lt;/列名&gt;...&lt;/record&gt;...&lt;/records&gt;&lt;/table&gt;
    /// </summary>
    public class HttpTransferData
    {
        public int ErrorCode { get; private set; }

        public DataTable Data { get; private set; }

        public HttpTransferData(XmlNode tableNode)
        {
            // A missing error attribute or a missing name, columns or records element throws, and
            // so does an error value that is not an integer.
            ErrorCode = int.Parse(tableNode.Attributes["error"].Value);
            Data = new DataTable(tableNode["name"].InnerText);
            foreach (XmlNode column in tableNode["columns"].ChildNodes)
            {
                Data.Columns.Add(column.InnerText);
            }
            foreach (XmlNode record in tableNode["records"].ChildNodes)
            {
                DataRow row = Data.NewRow();
                foreach (XmlNode field in record.ChildNodes)
                {
                    // Every value is stored as text; a field named after no declared column
                    // throws, and a column a record leaves out stays DBNull.
                    row[field.Name] = field.InnerText;
                }
                Data.Rows.Add(row);
            }
            // Marks all added rows Unchanged, so the table starts with no pending changes.
            Data.AcceptChanges();
        }
    }
}
