/*
 * Forwards each engine call to an HttpServer created from the given IP. Data reads turn the
 * server's status codes into exceptions, while saves and file transfers pass the integer status
 * code straight back to the caller. Data types are sent to the server as short string codes rather
 * than enum names.
 */
using System;
using System.Collections.Generic;
using System.Data;
using ValnoLia.U3.WebServer;

namespace ValnoLia.U3.BussinessLayer
{
    public class WebEngine : IEngine
    {

        HttpServer server;

        public WebEngine(string ip) {
            server = new HttpServer(ip);
        }

        public List<DataTable> GetData(DataType dataType, int recordCount, string condition, string order) 
        {
            if (server == null) 
            {
                throw new Exception("Unknown server!");
            }

            // Status is checked at two levels: first for the request as a whole, where anything
            // but Success throws, then for each returned table.
            HttpTransferResult result = server.GetData(DataTypeToString(dataType), recordCount, condition, order);
            switch (result.Status) 
            {
                case HttpTransferStatus.ConnectFail:
                    throw new Exception("Failure to connect to the server[" + server.Address + "]!");
                case HttpTransferStatus.UnknowData:
                    throw new Exception("Get unknow data from the server!");
                case HttpTransferStatus.UnknowType:
                    throw new Exception("The request data [" + dataType.ToString() + " is unrecognizabled in the server!");
                case HttpTransferStatus.Success:
                    break;
                default:
                    throw new Exception("Unhandle error!");
            }

            List<DataTable> data = new List<DataTable>();
            // Each returned table carries its own error code. A single DataNotExists or UnknowType
            // entry aborts the whole read, and entries with any other code are skipped rather than
            // added.
            foreach (HttpTransferData d in result.DataList) 
            {
                switch (d.ErrorCode) 
                {
                    case (int)HttpTransferStatus.DataNotExists:
                        throw new Exception("Server can't find the request data!");
                    case (int)HttpTransferStatus.UnknowType:
                        throw new Exception("Receive unknow data from server!");
                    case (int)HttpTransferStatus.Success:
                        data.Add(d.Data);
                        break;
                }
            }
            return data;
        }

        public int SaveData(List<DataTable> dataList) 
        {
            if (server == null) 
            {
                return (int)HttpTransferStatus.UnknowServer;
            }
            return server.SaveData(dataList);
        }

        public int SaveFile(DataType dataType, ArchiveType archiveType, string fileName) 
        {
            if (server == null) 
            {
                return (int)HttpTransferStatus.UnknowServer;
            }
            // Enums are sent as their integer values, and the server's status code is returned
            // unchanged.
            return server.SaveFile((int)dataType, (int)archiveType, fileName);            
        }

        public int GetFile(DataType dataType, ArchiveType archiveType, string file, string localPath) 
        {
            if (server == null) 
            {
                return (int)HttpTransferStatus.UnknowServer;
            }
            return server.GetFile((int)dataType, (int)archiveType, file, localPath);
        }

        /// <summary>
        /// Maps each data type to the code the server expects. A value outside the listed cases
        /// falls back to its enum name.
        /// </summary>
        private string DataTypeToString(DataType dt) 
        {
            switch (dt) 
            {
                case DataType.MissingCar:
                    return "u1";
                case DataType.MissingPeople:
                    return "u2";
                case DataType.Suspect:
                    return "u3";
                case DataType.Tornado:
                    return "u4";
                case DataType.Map:
                    return "u5";
                case DataType.ID:
                    return "id";
                default:
                    return dt.ToString();
            }
        }
    }
}
