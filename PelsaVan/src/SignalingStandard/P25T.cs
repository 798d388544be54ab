namespace PelsaVan.SignalingStandard
{
    /// <summary>
    /// P25 集群信令参数（tabP25TSignaling 的一行）
    /// </summary>
    public class P25T
    {
        public string ID { get; set; }

        public int RfssRspWaitTimeout { get; set; }
    }
}
