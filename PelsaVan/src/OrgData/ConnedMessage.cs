/*
 * Plain row object holding a string ID and the message text.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// 预设短信（tabConnedMessage 的一行）
    /// </summary>
    public class ConnedMessage
    {
        public string Id { get; set; }

        public string Content { get; set; }
    }
}
