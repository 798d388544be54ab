/*
 * Plain row object holding the transmit preamble time and two timeouts as integers, keyed by a
 * string ID.
 */
namespace PelsaVan.SignalingStandard
{
    /// <summary>
    /// P25 常规信令参数（tabP25Signaling 的一行）
    /// </summary>
    public class P25
    {
        public string ID { get; set; }

        public int TXPreTime { get; set; }

        public int NoSigActTimeout { get; set; }

        public int ACKWaitTimeout { get; set; }
    }
}
