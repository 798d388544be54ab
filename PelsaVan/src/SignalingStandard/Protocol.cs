namespace PelsaVan.SignalingStandard
{
    /// <summary>
    /// 频道用到的一种信令协议（ProtocolType 的数字）和它的 SA 类型
    /// </summary>
    public class Protocol
    {
        public int ProtocolType { get; set; }

        public int SaType { get; set; }
    }
}
