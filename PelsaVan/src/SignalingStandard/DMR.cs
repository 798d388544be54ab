/*
 * Plain row object of integer DMR timing and compatibility values, keyed by a string ID.
 */
namespace PelsaVan.SignalingStandard
{
    /// <summary>
    /// DMR 信令参数（tabDMRSignaling 的一行）
    /// </summary>
    public class DMR
    {
        public string ID { get; set; }

        public int DMRCompatibility { get; set; }

        public int TXPreFrames { get; set; }

        public int NoSigActTimeout { get; set; }

        public int ACKWaitTimeout { get; set; }

        public int RCRxEnable { get; set; }
    }
}
