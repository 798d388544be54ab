/*
 * Plain row object pairing an integer ID with the reply text.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// 调度中心手动回复的文字（tabACKSetting 的一行）
    /// </summary>
    public class DispathCenterManualAck
    {
        public int ID { get; set; }

        public string Text { get; set; }
    }
}
