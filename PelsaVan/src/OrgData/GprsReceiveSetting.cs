namespace PelsaVan.OrgData
{
    /// <summary>
    /// GPRS 接收超时设置（tabGprsReceiveSetting 的一行）
    /// </summary>
    public class GprsReceiveSetting
    {
        public int ID { get; set; }
    }
}
