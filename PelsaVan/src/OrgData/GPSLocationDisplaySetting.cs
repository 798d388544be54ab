namespace PelsaVan.OrgData
{
    /// <summary>
    /// 位置显示设置（tabGPSLocationDisplaySetting 的一行）
    /// </summary>
    public class GPSLocationDisplaySetting
    {
        public int ID { get; set; }
    }
}
