namespace PelsaVan.OrgData
{
    /// <summary>
    /// 位置显示白名单（tabGPSLocationDisplayWhiteList 的一行）
    /// </summary>
    public class GPSLocationDisplayWhiteList
    {
        public string ID { get; set; }
    }
}
