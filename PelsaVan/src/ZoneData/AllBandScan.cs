namespace PelsaVan.ZoneData
{
    /// <summary>
    /// 旋钮位置的全频段扫描（tabAllBandScan 的一行）
    /// </summary>
    public class AllBandScan
    {
        /// <summary>
        /// This row has no other fields, so its presence alone marks a knob position for all-band
        /// scan.
        /// </summary>
        public string ZoneID { get; set; }

        public int KnobIndex { get; set; }
    }
}
