namespace PelsaVan.ZoneData
{
    /// <summary>
    /// 常规频点（tabConvFreqList 的一行），频率单位 Hz
    /// </summary>
    public class ConventionalFreq
    {
        public string FreqID { get; set; }

        public string Name { get; set; }

        /// <summary>
        /// Hz in an int tops out at 2,147,483,647, about 2.1 GHz. Example: 450 MHz is stored as
        /// 450000000.
        /// </summary>
        public int RxFreq { get; set; }

        public int TxFreq { get; set; }

        public int RxBandWidth { get; set; }

        public int TxBandWidth { get; set; }
    }
}
