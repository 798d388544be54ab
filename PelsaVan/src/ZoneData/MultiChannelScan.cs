namespace PelsaVan.ZoneData
{
    /// <summary>
    /// 旋钮位置的多信道扫描（tabMultiChannelScan 的一行）
    /// </summary>
    public class MultiChannelScan
    {
        public string ZoneID { get; set; }

        public int KnobIndex { get; set; }

        public int PriorityScanType { get; set; }

        /// <summary>
        /// FirstPriorityCH is a string channel ID, not an index. The options that follow are stored
        /// as int values, not bool.
        /// </summary>
        public string FirstPriorityCH { get; set; }

        public int DwellTime { get; set; }

        public int StayTime { get; set; }

        public int SamplingFlag { get; set; }

        public int MatchCTCD { get; set; }

        public int DelayNTime { get; set; }

        public int EnableCarrierOffTime { get; set; }

        public int CarrierOffDelayTime { get; set; }

        public int PushToListen { get; set; }

        public int Privacy { get; set; }

        public int ResetMode { get; set; }

        public int RecordFlag { get; set; }
    }
}
