namespace PelsaVan.SignalingStandard
{
    /// <summary>
    /// 群组用到的信令协议（IProtocolIsnBiz.GetAllGroupProtocols 的一项）
    /// </summary>
    public class GroupProtocols
    {
    }
}
