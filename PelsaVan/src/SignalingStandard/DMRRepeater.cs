/*
 * Plain row object holding the time slot and timing alignment as integers, keyed by a string ID.
 */
namespace PelsaVan.SignalingStandard
{
    /// <summary>
    /// DMR 中继设置（tabDMRRepeaterSetting 的一行）
    /// </summary>
    public class DMRRepeater
    {
        public string ID { get; set; }

        public int TimeSlot { get; set; }

        public int TimingAlign { get; set; }
    }
}
