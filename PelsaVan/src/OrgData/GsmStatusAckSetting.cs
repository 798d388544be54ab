namespace PelsaVan.OrgData
{
    /// <summary>
    /// GSM 状态回应设置（tabGsmStatusAckSetting 的一行）
    /// </summary>
    public class GsmStatusAckSetting
    {
        public int ID { get; set; }
    }
}
