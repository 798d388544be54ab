namespace PelsaVan.SignalingStandard
{
    /// <summary>
    /// MDC1200 / DVOA 中继设置（tabMDCRepeaterSetting 的一行）
    /// </summary>
    public class MDCRepeater
    {
        public string ID { get; set; }
    }
}
