using System;
using System.Configuration;

namespace commraldafen
{
    /// <summary>
    /// 网络设备的连接方式 (GeneralProtocol compares them with the numbers 1 and 2)
    /// </summary>
    public static class ConnectionType
    {
        public const int WIFI = 1;
        public const int LAN = 2;
    }

    /// <summary>
    /// 网络设备的连接：方式，以及程序设置DeviceIP、DevicePort给出的地址和端口
    /// </summary>
    public class ConnectionStatus
    {
        private static ConnectionStatus instance = null;

        public static ConnectionStatus Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new ConnectionStatus();
                }
                return instance;
            }
        }

        private ConnectionStatus()
        {
            ip = ConfigurationManager.AppSettings["DeviceIP"];
            port = Convert.ToInt32(ConfigurationManager.AppSettings["DevicePort"]);
        }

        private int connType = ConnectionType.LAN;
        public int ConnType
        {
            get { return connType; }
        }

        private string ip;
        public string IP
        {
            get { return ip; }
        }

        private int port;
        public int Port
        {
            get { return port; }
        }
    }
}
