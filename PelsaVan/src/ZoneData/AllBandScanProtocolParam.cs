namespace PelsaVan.ZoneData
{
    /// <summary>
    /// 全频段扫描使用的一种信令协议（tabAllBandScanProtocolParam 的一行）
    /// </summary>
    public class AllBandScanProtocolParam
    {
        /// <summary>
        /// There is no ZoneID or KnobIndex here, so a row reaches a knob only through ChannelID.
        /// </summary>
        public string ChannelID { get; set; }

        public int ProtocolType { get; set; }

        public int OnOff { get; set; }
    }
}
