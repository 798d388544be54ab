namespace PelsaVan.OrgData
{
    /// <summary>
    /// GPS 通报设定（tabGPSInformSetting 的一行）
    /// </summary>
    public class GPSInformSetting
    {
        public int IntervalForInform { get; set; }

        public int listAllFlag { get; set; }
    }
}
