namespace PelsaVan.ZoneData
{
    /// <summary>
    /// 多信道扫描所扫的一个信道
    /// </summary>
    public class MultiCHScanList
    {
        /// <summary>
        /// There is one row per channel, so a knob's scan list is every row sharing its ZoneID and
        /// KnobIndex.
        /// </summary>
        public string ZoneID { get; set; }

        public int KnobIndex { get; set; }

        public string ChannelID { get; set; }
    }
}
