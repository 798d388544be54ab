namespace PelsaVan.SignalingStandard
{
    /// <summary>
    /// MDC1200 / DVOA 信令参数（tabMDCUDCSignaling 的一行）
    /// </summary>
    public class MDCUDC
    {
        public string ID { get; set; }

        public int SignallingActivityTimeout { get; set; }
    }
}
