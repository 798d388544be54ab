namespace PelsaVan.OrgData
{
    /// <summary>
    /// TDMA中继参数
    /// </summary>
    public class TDMARepeater
    {
        /// <summary>
        /// Every field in this class is uninitialised, so ints start at 0 and RRZoneNo at null.
        /// </summary>
        private int alertThreshold;
        /// <summary>
        /// Alert Threshold
        /// 报警阈值
        /// </summary>
        public int AlertThreshold
        {
            get { return alertThreshold; }
            set { alertThreshold = value; }
        }

        private int missingTimes;
        /// <summary>
        /// Missing Times
        /// 丢失次数
        /// </summary>
        public int MissingTimes
        {
            get { return missingTimes; }
            set { missingTimes = value; }
        }

        private int ackWaitTimeOut;
        /// <summary>
        /// ACK Wait Time-Out
        /// ack等待超时
        /// </summary>
        public int AckWaitTimeOut
        {
            get { return ackWaitTimeOut; }
            set { ackWaitTimeOut = value; }
        }

        private int rRNotifyTimes;
        /// <summary>
        /// RR Notify Times
        /// RR通知次数
        /// </summary>
        public int RRNotifyTimes
        {
            get { return rRNotifyTimes; }
            set { rRNotifyTimes = value; }
        }

        /// <summary>
        /// A string rather than a number, so leading zeros or non-digits survive as entered.
        /// </summary>
        private string rRZoneNo = null;
        /// <summary>
        /// RR Zone No
        /// RR区号
        /// </summary>
        public string RRZoneNo
        {
            get { return rRZoneNo; }
            set { rRZoneNo = value; }
        }
    }
}
