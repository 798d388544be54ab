namespace PelsaVan.ZoneData
{
    /// <summary>
    /// 全频段扫描的一个频段（tabAllBandScanBandParam 的一行）
    /// </summary>
    public class AllBandScanBandParam
    {
        public string ZoneID { get; set; }

        public int KnobIndex { get; set; }

        public string ChannelID { get; set; }

        public int SeqNo { get; set; }

        /// <summary>
        /// StartFreq and EndFreq are int, so the highest frequency they can hold is 2,147,483,647,
        /// about 2.1 GHz in Hz.
        /// </summary>
        public int StartFreq { get; set; }

        public int EndFreq { get; set; }
    }
}
