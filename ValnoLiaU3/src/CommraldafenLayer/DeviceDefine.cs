namespace ValnoLia.U3.CommraldafenLayer
{
    /// <summary>
    /// 设备接口类型
    /// </summary>
    public enum DeviceType
    {
        COM,
        USB,
        Net
    }

    /// <summary>
    /// 业务类型，握手时发给设备
    /// </summary>
    public enum BusinessType : byte
    {
        BT_U4
    }

    /// <summary>
    /// 网络连接状态
    /// </summary>
    public enum CommStatus
    {
        NotConnect,
        CommClosed,
        CommConnectHandshaking,
        CommNormal
    }

    /// <summary>
    /// 串口数据位，值与Win32 DCB相同
    /// </summary>
    public enum ByteSize : byte
    {
        Bit_8 = 8
    }

    /// <summary>
    /// 串口停止位，值与Win32 DCB相同
    /// </summary>
    public enum StopBits : byte
    {
        OneStopBits = 0
    }

    /// <summary>
    /// 串口校验，值与Win32 DCB相同
    /// </summary>
    public enum Parity : byte
    {
        Odd = 1
    }

    /// <summary>
    /// DTR控制，值与Win32 DCB相同
    /// </summary>
    public enum DTRControl
    {
        DTR_Enable = 1
    }

    /// <summary>
    /// RTS控制，值与Win32 DCB相同
    /// </summary>
    public enum RTSControl
    {
        RTS_Enable = 1
    }

    /// <summary>
    /// 需要输入密码
    /// </summary>
    public delegate void PasswordEventHandler(object sender, PasswordEventArgs e);

    /// <summary>
    /// 收到一个完整的数据包
    /// </summary>
    public delegate void MsgRecvHandler(object sender, MsgRecvEventArgs e);
}
