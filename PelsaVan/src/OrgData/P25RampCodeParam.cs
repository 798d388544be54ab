/*
 * Holds one set of P25 ramp-code parameters: a transmit mode ID string and separate receive and
 * transmit network access codes, each a plain get/set pair with no validation.
 */
namespace PelsaVan.OrgData
{
    public class P25RampCodeParam
    {
        private string transmitModeID;
        /// <summary>
        /// 发模式ID
        /// </summary>
        public string TransmitModeID
        {
            get { return transmitModeID; }
            set { transmitModeID = value; }
        }

        /// <summary>
        /// 接收网络访问码
        /// </summary>
        private int rxNAC;
        /// <summary>
        /// 接收网络访问码
        /// </summary>
        public int RxNAC
        {
            // Rx and Tx codes are stored independently, so nothing keeps them equal or within any
            // numeric range.
            get { return rxNAC; }
            set { rxNAC = value; }
        }

        /// <summary>
        /// 发送网络访问码
        /// </summary>
        private int txNAC;
        /// <summary>
        /// 发送网络访问码
        /// </summary>
        public int TxNAC
        {
            get { return txNAC; }
            set { txNAC = value; }
        }
    }
}
