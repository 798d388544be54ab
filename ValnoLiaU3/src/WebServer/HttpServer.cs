/*
 * Moves table data and files between this program and an HTTP server at a host given once to the
 * constructor, through four PHP endpoints under /models. GetData sends a GET query and turns the
 * XML reply into HttpTransferData items, or into a status when the reply is only a short code.
 * SaveData walks DataTables, turns added, really modified and deleted rows into one <tables>
 * document and posts it form-encoded. SaveFile posts a file's content, or only its name, and
 * GetFile streams a server file to disk. Only the address is kept between calls, so the public
 * methods can be called in any order, and network and reply-parsing failures come back as status
 * values or integer codes rather than exceptions.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Data;
using System.Net;
using System.IO;
using System.Xml;

namespace ValnoLia.U3.WebServer
{
    public class HttpServer
    {
        private string address;
        public string Address
        {
            get
            {
                return address;
            }
        }
        /// <summary>
        /// Endpoint URLs are rebuilt from address on each read, so each request uses the address
        /// the object was built with.
        /// </summary>
        private string GetDataAddress
        {
            get
            {
                return "http://" + address + "/models/getXmlByTable.php";
            }
        }
        private string SaveDataAddress
        {
            get
            {
                return "http://" + address + "/models/saveData.php";
            }
        }
        private string SaveFileAddress
        {
            get
            {
                return "http://" + address + "/models/saveFile.php";
            }
        }
        private string GetFileAddress
        {
            get
            {
                return "http://" + address + "/models/getFile.php";
            }
        }
        public HttpServer(string addr)
        {
            address = addr;
        }
        /// <summary>
        /// Never throws: an empty type gives UnknowType, a short reply gives a numeric status,
        /// malformed XML gives UnknowData, and any other exception, including one from the request,
        /// gives ConnectFail.
        /// </summary>
        public HttpTransferResult GetData(string dataType, int recordCount, string condition, string order)
        {
            WebResponse response = null;
            HttpWebRequest request;
            StreamReader sr = null;
            HttpTransferResult result = new HttpTransferResult();
            try
            {
                // Only null or empty is rejected here; a type made of spaces is still sent.
                if (String.IsNullOrEmpty(dataType) || dataType == "")
                {
                    result.Status = HttpTransferStatus.UnknowType;
                    return result;
                }
                // WebUtility (UTF-8) and not System.Web's HttpUtility: under Mono, HttpUtility sets
                // up ASP.NET's configuration, and ConfigurationManager.AppSettings is empty after it.
                string url = GetDataAddress +
                    "?type=" + WebUtility.UrlEncode(dataType) +
                    "&count=" + recordCount.ToString() +
                    (String.IsNullOrEmpty(condition) || condition.Trim() == "" ? "" : "&where=" + WebUtility.UrlEncode(condition)) +
                    (String.IsNullOrEmpty(order) || order.Trim() == "" ? "" : "&order=" + WebUtility.UrlEncode(order));
                // count is always sent, while where and order are left out when null or
                // whitespace; for instance type "a b", count 10, no condition and order "id" give
                // "?type=a+b&count=10&order=id", since WebUtility.UrlEncode turns spaces into '+'.
                request = (HttpWebRequest)WebRequest.Create(url);
                request.Method = "GET";
                response = (HttpWebResponse)request.GetResponse();
                sr = new StreamReader(response.GetResponseStream());
                string xml = sr.ReadToEnd();
                // A reply of at most five characters is taken as a status code: "-3" becomes
                // status -3, while "", "abc" or "0" fail to give a non-zero number and become
                // -255.
                if (xml.Length <= 5)
                {
                    int status = 0;
                    int.TryParse(xml, out status);
                    result.Status = (HttpTransferStatus)(status == 0 ? -255 : status);
                    return result;
                }
                // Success is set before parsing so that the inner catch can replace it with
                // UnknowData.
                result.Status = HttpTransferStatus.Success;
                try
                {
                    result.DataList = ParseHttpReceiveData(xml);
                }
                catch
                {
                    result.Status = HttpTransferStatus.UnknowData;
                }
                return result;
            }
            catch
            {
                // The inner catch keeps XML errors from reaching here, so this covers the request,
                // the response and the reading.
                result.Status = HttpTransferStatus.ConnectFail;
                return result;
            }
            finally
            {
                // Runs after each return above, so the response and reader are closed on every
                // path.
                if (response != null)
                {
                    response.Close();
                }
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                }
            }
        }
        /// <summary>
        /// Reads the child nodes of the first &lt;tables&gt; element, one HttpTransferData each; if
        /// no such element exists the indexer yields null and the NullReferenceException becomes
        /// UnknowData in GetData.
        /// </summary>
        private List<HttpTransferData> ParseHttpReceiveData(string xml)
        {
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml(xml);
            List<HttpTransferData> dtList = new List<HttpTransferData>();
            foreach (XmlNode tableNode in xmlDoc.GetElementsByTagName("tables")[0].ChildNodes)
            {
                dtList.Add(new HttpTransferData(tableNode));
            }
            return dtList;
        }
        //return 0:未做任何事情,-1:参数错误,-2:http连接错误,1:成功
        public int SaveData(List<DataTable> dataList)
        {
            if(dataList == null || dataList.Count == 0)
            {
                return -1;
            }
            XmlDocument xmlDoc = new XmlDocument();
            xmlDoc.LoadXml("<?xml version=\"1.0\" encoding=\"utf-8\" ?><tables></tables>");
            bool isChanged = false;
            foreach(DataTable dt in dataList)
            {
                if (String.IsNullOrEmpty(dt.TableName) || dt.TableName.Trim() == "")
                {
                    return -1;
                }
                // Sticky OR: every table is still converted once one has changes.
                isChanged = ConvertTableToXml(dt, xmlDoc) ? true : isChanged;
            }
            if (!isChanged)
            {
                return 0;
            }
            
            return SaveDataToHttpServer(xmlDoc);
        }
        /// <summary>
        /// Produces &lt;table&gt;&lt;name/&gt;&lt;records/&gt;&lt;/table&gt; and attaches it to the
        /// document only when at least one row was emitted, so tables with no changes are left out.
        /// </summary>
        private bool ConvertTableToXml(DataTable dt, XmlDocument xmlDoc)
        {
            bool changed = false;
            XmlNode tableNode = xmlDoc.CreateElement("table");
            XmlNode item = xmlDoc.CreateElement("name");
            item.InnerText = dt.TableName;
            tableNode.AppendChild(item);
            XmlNode recordNodes = xmlDoc.CreateElement("records");
            tableNode.AppendChild(recordNodes);
            foreach (DataRow dr in dt.Rows)
            {
                changed = ConvertRowToXml(dr, xmlDoc, recordNodes) ? true: changed;
            }
            if (changed)
            {
                xmlDoc.DocumentElement.AppendChild(tableNode);
            }
            return changed;
        }
        /// <summary>
        /// opt is 1 for Added, 2 for Modified and 3 for Deleted; Unchanged and Detached rows are
        /// skipped. Each column becomes a child element named after the column, so column names
        /// must be valid XML names, or CreateElement throws and the exception leaves SaveData.
        /// </summary>
        private bool ConvertRowToXml(DataRow dr, XmlDocument xmlDoc, XmlNode recordsNode)
        {
            int opt = 0;
            DataRowVersion version = DataRowVersion.Current;
            switch (dr.RowState)
            {
                case DataRowState.Added:
                    opt = 1;
                    break;
                case DataRowState.Modified:
                    bool hasChange = RowIsChanged(dr);
                    if (!hasChange)
                    {
                        return false;
                    }
                    opt = 2;
                    break;
                case DataRowState.Deleted:
                    opt = 3;
                    // A deleted row's Current values cannot be read, so its Original values are
                    // sent to identify it.
                    version = DataRowVersion.Original;
                    break;
                default:
                    return false;
            }
            XmlNode record = xmlDoc.CreateElement("record");
            XmlAttribute attr = xmlDoc.CreateAttribute("opt");
            attr.Value = opt.ToString();
            record.Attributes.Append(attr);
            for (int i = 0; i < dr.Table.Columns.Count; i++)
            {
                XmlElement element = xmlDoc.CreateElement(dr.Table.Columns[i].ColumnName);
                // ToString turns DBNull into an empty string, so null and empty values look the
                // same in the XML.
                element.InnerText = dr[i, version].ToString();
                record.AppendChild(element);
            }
            recordsNode.AppendChild(record);
            return true;
        }
        /// <summary>
        /// Compares string forms of Current and Original; a value set from 5 and back to 5 leaves
        /// the row Modified, but this returns false and the row is not sent.
        /// </summary>
        private bool RowIsChanged(DataRow dr)
        {
            for (int i = 0; i < dr.Table.Columns.Count; i++ )
            {
                if (dr[i, DataRowVersion.Current].ToString() != dr[i, DataRowVersion.Original].ToString())
                {
                    return true;
                }
            }
            return false;
        }
        //失败返回-2
        private int SaveDataToHttpServer(XmlDocument xmlDoc)
        {
            if (xmlDoc == null)
            {
                return -1;
            }

            WebResponse response = null;
            HttpWebRequest request;
            Stream wStream = null;
            StreamReader sr = null;
            try
            {
                request = (HttpWebRequest)WebRequest.Create(SaveDataAddress);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                byte[] data = System.Text.Encoding.UTF8.GetBytes("data=");
                byte[] xmlData = System.Text.Encoding.UTF8.GetBytes(xmlDoc.InnerXml);
                // Encodes '<', '>', '=', '&' and spaces so the XML comes through form decoding
                // unchanged on the server.
                xmlData = WebUtility.UrlEncodeToBytes(xmlData, 0, xmlData.Length);
                // ContentLength must equal the total bytes written, and must be set before
                // GetRequestStream.
                request.ContentLength = data.Length + xmlData.Length;
                wStream = request.GetRequestStream();
                wStream.Write(data, 0, data.Length);
                wStream.Write(xmlData, 0, xmlData.Length);
                wStream.Close();

                response = (HttpWebResponse)request.GetResponse();
                sr = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding("UTF-8"));
                string result = sr.ReadToEnd();
                // int.Parse accepts surrounding whitespace, so a reply such as "1\n" is read as 1.
                return int.Parse(result);

            }
            catch
            {
                return -2;
            }
            finally
            {
                if (response != null)
                {
                    response.Close();
                }
                if (wStream != null)
                {
                    wStream.Close();
                    wStream.Dispose();
                }
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                }
            }
        }
        /// <summary>
        /// A name starting with '-' sends only the name with empty data; otherwise the file must
        /// exist, or 1 is returned without any request. Exceptions give 3, and any other result is
        /// the server's reply parsed as an integer.
        /// </summary>
        public int SaveFile(int dataType, int archiveType, string fileName)
        {
            string mode = fileName.Substring(0, 1) == "-" ? "-" : "+";
            if (mode == "+")
            {
                if (!File.Exists(fileName))
                {
                    return 1;
                }
            }
            WebResponse response = null;
            HttpWebRequest request;
            FileStream fs = null;
            Stream wStream = null;
            StreamReader sr = null;
            try
            {
                request = (HttpWebRequest)WebRequest.Create(SaveFileAddress);
                request.Method = "POST";
                request.ContentType = "application/x-www-form-urlencoded";
                // Only '\\' is taken as a separator: "C:\\data\\a.txt" gives "a.txt",
                // "-C:\\data\\a.txt" also gives "a.txt", and a name with no backslash, such as
                // "-a.txt", is sent whole, leading '-' included.
                string tmpFileName = fileName.Substring(fileName.LastIndexOf('\\') + 1);
                string post = string.Format("filename={0}&type={1}&archive={2}&data=", WebUtility.UrlEncode(tmpFileName), dataType, archiveType);
                byte[] data = System.Text.Encoding.UTF8.GetBytes(post);
                byte[] fileContent;
                if (mode == "+")
                {
                    // The whole file is read into memory and form-encoded before sending, so the
                    // body grows with file size, up to three times larger after encoding.
                    fs = new FileStream(fileName, FileMode.Open);
                    fileContent = new byte[fs.Length];
                    fs.Read(fileContent, 0, fileContent.Length);
                    fileContent = WebUtility.UrlEncodeToBytes(fileContent, 0, fileContent.Length);
                    request.ContentLength = data.Length + fileContent.Length;
                    wStream = request.GetRequestStream();
                    wStream.Write(data, 0, data.Length);
                    wStream.Write(fileContent, 0, fileContent.Length);
                    wStream.Close();
                }
                else
                {
                    // No file content is sent, so the body ends with an empty data field.
                    request.ContentLength = data.Length;
                    wStream = request.GetRequestStream();
                    wStream.Write(data, 0, data.Length);
                    wStream.Close();
                }
                response = (HttpWebResponse)request.GetResponse();
                sr = new StreamReader(response.GetResponseStream(), Encoding.GetEncoding("UTF-8"));
                string result = sr.ReadToEnd();
                return int.Parse(result);

            }
            catch
            {
                return 3;
            }
            finally
            {
                // Closes the file as well as the streams, whichever branch ran or failed.
                if (fs != null)
                {
                    fs.Close();
                    fs.Dispose();
                    fs = null;
                }
                if (response != null)
                {
                    response.Close();
                }
                if (wStream != null)
                {
                    wStream.Close();
                    wStream.Dispose();
                }
                if (sr != null)
                {
                    sr.Close();
                    sr.Dispose();
                }
            }
        }
        //返回0:成功，1:失败
        public int GetFile(int dataType, int archiveType, string file, string localPath)
        {
            WebResponse response = null;
            Stream stream = null;
            Stream outStream = null;
            try
            {
                string url = GetFileAddress + "?type=" + dataType +
                    "&archive=" + archiveType +
                    "&file=" + WebUtility.UrlEncode(file);
                HttpWebRequest request = (HttpWebRequest)WebRequest.Create(url);
                // GetResponse throws on an HTTP error status, and File.Create runs only
                // afterwards, so localPath is not created or overwritten unless the server
                // answered.
                response = request.GetResponse();
                outStream = File.Create(localPath);
                stream = response.GetResponseStream();
                byte[] buffer = new byte[1024];
                int len;
                do
                {
                    len = stream.Read(buffer, 0, buffer.Length);
                    if (len > 0)
                    {
                        outStream.Write(buffer, 0, len);
                    }
                } while (len > 0);
                return 0;

            }
            catch
            {
                return 1;
            }
            finally
            {
                // Releases both streams and the response whether the copy finished or stopped
                // early.
                if (stream != null)
                {
                    stream.Dispose();
                    stream.Close();
                }
                if (outStream != null)
                {
                    outStream.Dispose();
                    outStream.Close();
                }
                if (response != null)
                {
                    response.Close();
                }
            }
        }
    }
}
