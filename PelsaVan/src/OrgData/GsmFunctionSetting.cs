namespace PelsaVan.OrgData
{
    /// <summary>
    /// GSM 功能设置（tabGsmFunctionSetting 的一行）
    /// </summary>
    public class GsmFunctionSetting
    {
        public int ID { get; set; }
    }
}
