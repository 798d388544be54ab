/*
 * Exposes a TCP connection through SocketComm as an IDevice. Open connects once and keeps the
 * SocketComm in paramter, Send and Recevice go through it, and Close or Dispose disconnects and
 * clears it. With no connection, Send returns -1 and Recevice returns an empty array.
 */
using System;
using System.Net.Sockets;

namespace ValnoLia.U3.CommraldafenLayer
{
    class NetWorkDevice : DeviceAPI, IDevice
    {
        protected SocketComm paramter = null;
        protected String ip = "";
        protected Int32 port = 0;

        #region IDevice 成员

        public NetWorkDevice(String ip, int port)
        {
            this.ip = ip;
            this.port = port;
        }

        /// <summary>
        /// The network transport lists no devices.
        /// </summary>
        public static String Devices
        {
            get
            {
                return "";
            }
        }

        public String DevicePath
        {
            get
            {
                return ip;
            }
        }

        public void Open()
        {
            if (paramter != null)
                return;

            paramter = new SocketComm();

            // A failed connect clears paramter, so Send/Recevice report failure and Open can try again.
            if (!paramter.connect(ip, port))
            {
                paramter = null;
            }
        }
        private void paramter_MsgRecv(object sender, MsgRecvEventArgs e)
        {
        }

        public void Close() 
        {
            if (paramter == null)
                return;

            paramter.disConnect();
            paramter = null;
        }

        public int Send(byte[] data)
        {
            if (paramter == null)
                return -1;

            return paramter.send(data);
        }

        /// <summary>
        /// Keeps reading until len bytes have arrived or 5000 ms have passed, checking the time
        /// only after each Receive returns. On timeout the array still has length len, with zeros
        /// after the bytes read. An exception is printed and gives an empty array.
        /// </summary>
        public byte[] Recevice(int len)
        {
            //设置接收数据超时时间
            long readTimeout = 5000;

            if (paramter == null)
            {
                return new byte[0];
            }
            try
            {
                DateTime t1 = DateTime.Now;
                byte[] bs = new byte[len];
                int index = 0;
                while (index < len)
                {
                    int hr = paramter.Receive(ref bs, index, len - index);
                    index += hr;
                    if ((DateTime.Now - t1).TotalMilliseconds >= readTimeout)
                        break;
                }
                return bs;
            }
            catch (Exception ee)
            {
                Console.WriteLine(ee.ToString());
                return new byte[0];
            }
        }

        /// <summary>
        /// Returns true for any path, so Equals(IDevice) is true for any two NetWorkDevice
        /// instances.
        /// </summary>
        public bool Equals(String devicePath)
        {
            return true;
        }

        public bool Equals(IDevice device)
        {
            if (device is NetWorkDevice)
            {
                return Equals(device.DevicePath);                    
            }
            else
            {
                return false;
            }
        }

        public void Dispose()
        {
            if (paramter == null)
                return;
            Close();
        }

        #endregion

    }
}
