namespace PelsaVan.DetailReportData
{
    /// <summary>
    /// Plain holder for one frequency entry's values; every property reads and writes its backing
    /// field directly, with no checks, so nulls and any int are kept as given.
    /// </summary>
    public class ConvFrequency
    {
        private string freqNo;
        private string rxBw;
        /// <summary>
        /// Frequencies are stored as ints while the bandwidths are strings, so code here never
        /// combines the two in arithmetic.
        /// </summary>
        private int rxFreq;
        private string txBw;
        private int txFreq;
        /// <summary>
        /// This field is exposed through the TransmitMode property, not a property named TxMode.
        /// </summary>
        private string txMode;

        //频率号
        public string FreqNo
        {
            get { return freqNo; }
            set { freqNo = value; }
        }

        //发射方式
        public string TransmitMode
        {
            get { return txMode; }
            set { txMode = value; }
        }

        //接收频率
        public int RxFreq
        {
            get { return rxFreq; }
            set { rxFreq = value; }
        }

        //发射频率
        public int TxFreq
        {
            get { return txFreq; }
            set { txFreq = value; }
        }

        //接收带宽
        public string RxBw
        {
            get { return rxBw; }
            set { rxBw = value; }
        }

        //发射带宽
        public string TxBw
        {
            get { return txBw; }
            set { txBw = value; }
        }
    }
}
