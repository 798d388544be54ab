namespace PelsaVan.ZoneData
{
    /// <summary>
    /// 全频段扫描的旋钮信道（tabAllBandScanCHKnob 的一行）
    /// </summary>
    public class AllBandScanCHKnob
    {
        public string ZoneID { get; set; }

        public int KnobIndex { get; set; }

        /// <summary>
        /// ChannelID is the value that AllBandScanBandParam and AllBandScanProtocolParam rows also
        /// carry.
        /// </summary>
        public string ChannelID { get; set; }

        public int BandWide { get; set; }

        public int StayTime { get; set; }
    }
}
