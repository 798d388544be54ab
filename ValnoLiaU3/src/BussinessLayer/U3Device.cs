using System;
using System.Threading;
using ValnoLia.U3.CommraldafenLayer;

namespace ValnoLia.U3.BussinessLayer
{
    /// <summary>
    /// 一台U3设备：按协议类型经串口、USB或网络与设备通讯；握手得到设备信息，
    /// 心跳在设备不再应答时发出设备移除的通知。对设备的操作逐个进行。
    /// </summary>
    public class U3Device
    {
        /// <summary>
        /// 读设备文件的命令，后接文件路径
        /// </summary>
        private static readonly byte[] CMD_READFILE = { 0x02, 0x00, 0x01 };
        /// <summary>
        /// 删除设备文件的命令，后接文件路径
        /// </summary>
        private static readonly byte[] CMD_DELETEFILE = { 0x02, 0x00, 0x02 };
        /// <summary>
        /// 心跳间隔（毫秒）
        /// </summary>
        private const int HEARTBEAT_INTERVAL = 3000;

        private Protocol protocol;
        private HandsShakeInfo deviceInfo;
        /// <summary>
        /// StopHeartbeat writes this on another thread; volatile makes the loop see the change.
        /// </summary>
        private volatile bool heartbeat = false;

        #region 构造
        public U3Device(SerialParamter sp, ProtocolType pt)
            : this(pt, DeviceType.COM, sp)
        {
        }

        public U3Device(USBParamter up, ProtocolType pt)
            : this(pt, DeviceType.USB, up)
        {
        }

        /// <summary>
        /// 网络设备，地址见ConnectionStatus
        /// </summary>
        public U3Device(ProtocolType pt)
            : this(pt, DeviceType.Net, null)
        {
        }

        private U3Device(ProtocolType pt, DeviceType dt, object param)
        {
            // Every ProtocolType other than LowProtocol gets the high protocol.
            if (pt == ProtocolType.LowProtocol)
                protocol = new LowDeviceProtocol(dt, param);
            else
                protocol = new HighDeviceProtocol(dt, param);
        }
        #endregion

        #region 属性
        public string DevicePath
        {
            get { return protocol.Device.DevicePath; }
        }

        /// <summary>
        /// 握手得到的设备信息
        /// </summary>
        public HandsShakeInfo DeviceInfo
        {
            get { return deviceInfo; }
        }
        #endregion

        #region 设备操作
        /// <summary>
        /// 打开设备并握手，失败返回null
        /// </summary>
        public HandsShakeInfo HandsShake()
        {
            lock (protocol)
            {
                protocol.Device.Open();
                // Stored even when null, so DeviceInfo shows the last handshake result.
                deviceInfo = protocol.HandsShake();
                return deviceInfo;
            }
        }

        /// <summary>
        /// 读取设备上的文件，文件不存在或设备拒绝时返回null
        /// </summary>
        public byte[] ReadU3Parameters(string path)
        {
            try
            {
                lock (protocol)
                {
                    // Only ProtocolException becomes null; other exceptions reach the caller.
                    return protocol.Read(DataConvert.ToBytes(CMD_READFILE, DataConvert.ToBytes(path)), 0);
                }
            }
            catch (ProtocolException)
            {
                return null;
            }
        }

        /// <summary>
        /// 删除设备上的文件，成功返回true
        /// </summary>
        public bool DeleteU3File(string path)
        {
            try
            {
                lock (protocol)
                {
                    // Only result code 0 counts as success.
                    return protocol.Command(DataConvert.ToBytes(CMD_DELETEFILE, DataConvert.ToBytes(path))) == 0;
                }
            }
            catch (ProtocolException)
            {
                return false;
            }
        }

        /// <summary>
        /// 通知设备返回本地
        /// </summary>
        public void ByeBye()
        {
            lock (protocol)
            {
                protocol.ByeBye();
            }
        }

        public void Close()
        {
            lock (protocol)
            {
                protocol.Device.Close();
            }
        }
        #endregion

        #region 心跳
        /// <summary>
        /// 每隔HEARTBEAT_INTERVAL握手一次，设备不再应答时停止并通知DEVICEREMOVECOMPLETE
        /// </summary>
        public void StartHeartbeat()
        {
            heartbeat = true;
            Thread t = new Thread(Heartbeat);
            t.IsBackground = true;
            t.Start();
        }

        public void StopHeartbeat()
        {
            heartbeat = false;
        }

        private void Heartbeat()
        {
            while (heartbeat)
            {
                // Sleeps first, so the first check is 3000 ms after start, and a stop can take up
                // to that long to end the thread.
                Thread.Sleep(HEARTBEAT_INTERVAL);
                HandsShakeInfo info = null;
                try
                {
                    lock (protocol)
                    {
                        // Checked again under the lock so that a stop during the sleep sends no
                        // handshake.
                        if (heartbeat)
                            info = protocol.HandsShake();
                    }
                }
                catch (Exception)
                {
                }
                // Any exception counts as no answer; the flag is checked again so a stop raises no
                // removal.
                if (heartbeat && info == null)
                {
                    // Cleared first so that the loop ends after a single notification.
                    heartbeat = false;
                    // Raised on the heartbeat thread, not the caller's thread.
                    OnDeviceInformChange(new DeviceChangeEventArgs(true, this, DeviceChangeType.DEVICEREMOVECOMPLETE, DevicePath));
                }
            }
        }

        /// <summary>
        /// 心跳发现设备变化
        /// </summary>
        public event DeviceChangeHandler DeviceInformChange;

        protected virtual void OnDeviceInformChange(DeviceChangeEventArgs e)
        {
            if (DeviceInformChange != null)
            {
                DeviceInformChange(this, e);
            }
        }
        #endregion
    }
}
