using System;

namespace ValnoLia.U3.CommraldafenLayer
{
    /// <summary>
    /// 协议所绑定的设备接口（串口、USB、网络）
    /// </summary>
    public interface IDevice
    {
        /// <summary>
        /// 设备路径
        /// </summary>
        String DevicePath { get; }

        void Open();

        void Close();

        /// <summary>
        /// 发送数据，返回发送的字节数
        /// </summary>
        int Send(byte[] data);

        /// <summary>
        /// 接收len个字节
        /// </summary>
        byte[] Recevice(int len);
    }
}
