namespace PelsaVan.OrgData
{
    /// <summary>
    /// GPRS 功能设置（tabGprsFunctionSetting 的一行）
    /// </summary>
    public class GprsFunctionSetting
    {
        public int ID { get; set; }
    }
}
