namespace ValnoLia.U3.BussinessLayer
{
    /// <summary>
    /// 设备变化的类型（值同Windows的DBT_DEVICEARRIVAL、DBT_DEVICEREMOVECOMPLETE）
    /// </summary>
    public enum DeviceChangeType
    {
        DEVICEARRIVAL = 0x8000,
        DEVICEREMOVECOMPLETE = 0x8004
    }

    /// <summary>
    /// USBDetect所处的设备变化状态：设备节点变化后等待新设备（Changed），设备接入或移除
    /// </summary>
    public enum ChangedStatus
    {
        None,
        Changed,
        Arrival,
        Remove
    }

    /// <summary>
    /// 设备变化事件；e为null表示所有设备都已断开
    /// </summary>
    public delegate void DeviceChangeHandler(object sender, DeviceChangeEventArgs e);

    /// <summary>
    /// 与设备通讯所用的协议
    /// </summary>
    public enum ProtocolType
    {
        /// <summary>
        /// PPS-HP, HighDeviceProtocol
        /// </summary>
        HighProtocol,
        /// <summary>
        /// LowDeviceProtocol
        /// </summary>
        LowProtocol
    }
}
