/*
 * Plain row object of two-tone timing: tone and gap durations, long tone settings and timeouts,
 * all as integers.
 */
namespace PelsaVan.SignalingStandard
{
    /// <summary>
    /// 双音信令参数（tabTwoToneSignaling 的一行；ID 为信令设置的 ID，000000000000 为默认值）
    /// </summary>
    public class TwoTone
    {
        public string ID { get; set; }

        public int Pretime { get; set; }

        public int Tone1TxDuration { get; set; }

        public int Gap1TxDuration { get; set; }

        public int Tone2TxDuration { get; set; }

        public int Gap2TxDuration { get; set; }

        public int LongToneDuration { get; set; }

        public int LongToneTxGap { get; set; }

        public int LongToneRxTmout { get; set; }

        public int SignallingActivityTimeout { get; set; }

        public int RxTimeout { get; set; }

        /// <summary>
        /// Stored as an integer, while TwoToneFreqSets.ID is a string.
        /// </summary>
        public int FreqSetID { get; set; }
    }
}
