/*
 * Reads and writes an XML settings file through XmlSerializer: connection entries nested under
 * each target type become TargetInfo objects and are written back, and named timer and
 * miscellaneous values are read as integers. Every public method deserializes the file afresh, so
 * nothing is cached and each call sees the file as it stands then. setTargetInfoList is the only
 * writer; it edits the freshly loaded model, and Serialize overwrites the whole file with it.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Xml.Serialization;
using PPSModel;
using TargetInfoModel;
using EthernetBusiness;

namespace Br01Business
{
    public class PPSSeting
    {
        #region Variables
        /// <summary>
        /// Location of the XML file; both Deserialize and Serialize use it.
        /// </summary>
        private string path = "";//运行文件路径
        #endregion

        //get TargetInfoList
        public TargetInfoList getCurrentTargetInfoList()
        {
            // The result and its inner list are created up front, so an unreadable file or a model
            // with no types yields an empty list, never null.
            TargetInfoList list = new TargetInfoList();
            list.ListTargetInfo = new List<TargetInfo>();
            TargetInfoListModel model = Deserialize();
            if (model != null)
            {
                List<type> typeList = model.TargetInfomation.Type;
                if (typeList != null && typeList.Count > 0)
                {
                    foreach (type t in typeList)
                    {
                        List<connectType> connectTpyList = t.ConnectType;
                        foreach (connectType cType in connectTpyList)
                        {
                            // Only entries marked in use are returned: a target type with none in
                            // use adds nothing, and one with several in use adds one TargetInfo
                            // per entry.
                            if (cType.IsUsed)//只有选中的才会被获得
                            {
                                TargetInfo targetInfo = new TargetInfo();
                                ConnectInfo connectInfo = new ConnectInfo();

                                connectInfo.IsUsed = cType.IsUsed;
                                connectInfo.Ip = cType.Ip;
                                connectInfo.Port = cType.Port;
                                // t.Value is cast straight to Addr, and an integer cast to an enum
                                // is not checked against the defined members.
                                Addr tartgetType = (Addr)t.Value;
                                // cType.Value must be a ConnectionType member name or a numeric
                                // string; Enum.Parse is case-sensitive here and throws for
                                // anything else, and nothing in this method catches it.
                                ConnectionType type = (ConnectionType)Enum.Parse(typeof(ConnectionType), cType.Value);

                                targetInfo.Info = connectInfo;
                                targetInfo.TargetType = tartgetType;
                                targetInfo.Type = type;
                                list.ListTargetInfo.Add(targetInfo);
                            }
                        }
                    }
                }
            }
            return list;
        }

        //获取TargetInfoList：根据连接类型
        public TargetInfoList getTargetInfoList(int connectionType)
        {
            TargetInfoList list = new TargetInfoList();
            list.ListTargetInfo = new List<TargetInfo>();
            TargetInfoListModel model = Deserialize();
            if (model != null)
            {
                List<type> typeList = model.TargetInfomation.Type;
                if (typeList != null && typeList.Count > 0)
                {
                    foreach (type t in typeList)
                    {
                        List<connectType> connectTpyList = t.ConnectType;
                        foreach (connectType cType in connectTpyList)
                        {
                            // Every entry is parsed before the filter applies, so one unparsable
                            // value throws even if it would not have matched.
                            ConnectionType type = (ConnectionType)Enum.Parse(typeof(ConnectionType), cType.Value);
                            if ((int)type == connectionType)
                            {
                                TargetInfo targetInfo = new TargetInfo();
                                ConnectInfo connectInfo = new ConnectInfo();
                                connectInfo.IsUsed = cType.IsUsed;
                                connectInfo.Ip = cType.Ip;
                                connectInfo.Port = cType.Port;
                                Addr tartgetType = (Addr)t.Value;
                                targetInfo.Info = connectInfo;
                                targetInfo.TargetType = tartgetType;
                                targetInfo.Type = type;
                                list.ListTargetInfo.Add(targetInfo);
                            }
                        }
                    }
                }
            }
            return list;
        }

        //set TargetInfoList
        public void setTargetInfoList(TargetInfoList list)
        {
            // A null or empty list leaves the file untouched.
            if (list != null && list.ListTargetInfo.Count != 0)
            {
                TargetInfoListModel model = Deserialize();
                if (model != null)
                {
                    List<type> typeList = model.TargetInfomation.Type;
                    // With no target types in the file there is nothing to update, and nothing is
                    // written back.
                    if (typeList == null || typeList.Count == 0)
                    {
                        return;
                    }
                    // For each item, the first type with the same numeric value is updated: its
                    // entry with the item's connection type takes the IP, port and IsUsed, and all
                    // its other entries are marked unused. If two items share a target type with
                    // connection types X and then Y, the second pass unmarks X, so only the last
                    // item's connection stays in use.
                    foreach (TargetInfo targetInfo in list.ListTargetInfo)
                    {
                        foreach (type t in typeList)
                        {
                            if ((int)targetInfo.TargetType == t.Value)
                            {
                                List<connectType> connectTypeList = t.ConnectType;
                                foreach (connectType cType in connectTypeList)
                                {
                                    ConnectionType type = (ConnectionType)Enum.Parse(typeof(ConnectionType), cType.Value);
                                    if (targetInfo.Type == type)
                                    {
                                        cType.Ip = targetInfo.Info.Ip;
                                        cType.IsUsed = targetInfo.Info.IsUsed;
                                        cType.Port = targetInfo.Info.Port;
                                    }
                                    else
                                    {
                                        cType.IsUsed = false;
                                    }
                                }
                                // Later types with the same value are never edited.
                                break;
                            }
                        }
                    }
                    // The model is written back even when no item matched a type.
                    Serialize(model);
                }
            }
        }

        //获取计数器定时器时间
        public int getTimerInterval(string type)
        {
            int time = 0;
            TargetInfoListModel model = Deserialize();
            if (model != null)
            {
                switch (type)
                {
                    case "TransferFile":
                        time = model.Timer.TransferFile;
                        break;
                    case "StartProgram":
                        time = model.Timer.StartProgram;
                        break;
                    case "WaitResponse":
                        time = model.Timer.WaitResponse;
                        break;
                    case "CheckConnection":
                        time = model.Timer.CheckConnection;
                        break;
                    case "TaskInterval":
                        time = model.Timer.TaskInterval;
                        break;
                    case "WaitConnection":
                        time = model.Timer.WaitConnection;
                        break;
                }
            }
            return time;
        }

        //获取其他配置参数
        public int getMiscellaneous(string type)
        {
            int time = 0;
            TargetInfoListModel model = Deserialize();
            if (model != null)
            {
                switch (type)
                {
                    case "TransmitSize":
                        time = model.Miscell.TransmitSize;
                        break;
                }
            }
            return time;
        }


        //Deserialize
        private TargetInfoListModel Deserialize()
        {
            TargetInfoListModel model = null;
            XmlSerializer ser = new XmlSerializer(typeof(TargetInfoListModel));
            if (File.Exists(path))
            {
                try
                {
                    // FileShare.ReadWrite lets other handles read and write the file while it is
                    // being deserialized.
                    using (FileStream fs = File.Open(path, FileMode.Open, FileAccess.ReadWrite, FileShare.ReadWrite))
                    {
                        model = ser.Deserialize(fs) as TargetInfoListModel;
                    }
                }
                catch
                {
                    return null;
                }
            }
            return model;
        }

        //Serialize
        private void Serialize(TargetInfoListModel targetInfoList)
        {
            XmlSerializer seSer = new XmlSerializer(typeof(TargetInfoListModel));
            using (FileStream fs = File.Open(path, FileMode.Create, FileAccess.ReadWrite, FileShare.ReadWrite))
            {
                seSer.Serialize(fs, targetInfoList);
            }
        }
    }
}
