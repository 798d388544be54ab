/*
 * Plain row object of five-tone transmit durations, timeouts and acknowledgement options. All
 * fields are integers keyed by a string ID.
 */
namespace PelsaVan.SignalingStandard
{
    /// <summary>
    /// 五音信令参数（tabFiveToneSignaling 的一行）
    /// </summary>
    public class FiveTone
    {
        public string ID { get; set; }

        /// <summary>
        /// Stored as an integer, while FiveToneFreqSets.ID is a string.
        /// </summary>
        public int FreqSetID { get; set; }

        public int SrcIdTxFlag { get; set; }

        public int Link2TxType { get; set; }

        public int AckTxType { get; set; }

        /// <summary>
        /// Normal digits, first source digit, first destination digit, each link tone and the
        /// lead-out each have their own transmit duration.
        /// </summary>
        public int NormalDigitTxDur { get; set; }

        public int FirstSrcIdTxDur { get; set; }

        public int FirstDestIdTxDur { get; set; }

        public int LinkrTxDur { get; set; }

        public int Link2TxDur { get; set; }

        public int LinkaTxDur { get; set; }

        public int LeadOutTxDur { get; set; }

        public int NoSigActTimeout { get; set; }

        public int ACKWaitTimeout { get; set; }

        public int ACKWaitFlag { get; set; }

        public int RxTimeout { get; set; }

        public int RxToneGap { get; set; }
    }
}
