/*
 * Holds one repeater record as independent mutable fields: an ID string, a capability mask with
 * three separate enable flags, and, in the region below, the repeater's radio, device and
 * detection settings. Every property is a plain get/set over its own private field with no
 * validation, so any int is accepted and string fields start null. No property is derived from
 * another, so whoever fills the object must keep related values consistent, such as the mask and
 * the flags, or the RX and TX values.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// 基台模式
    /// </summary>
    public class RepeaterMode
    {
        /// <summary>
        /// Exposed through the property TransmitModeID; no property is named after repeaterID, so
        /// callers reach this value only through that name.
        /// </summary>
        private string repeaterID = null;
        /// <summary>
        /// 基台id
        /// </summary>
        public string TransmitModeID
        {
            get { return this.repeaterID; }
            set { this.repeaterID = value; }
        }

        /// <summary>
        /// The value is stored as given and never split into bits here; under the layout in the
        /// comment, 5 (binary 101) has bit 0 and bit 2 set, and 6 (binary 110) has bit 1 and bit 2
        /// set.
        /// </summary>
        private int repeaterType = 0;
        /// <summary>
        /// 基台类型 001（BIT0）是否支持模拟 010（BIT1）是否支持数字 100（BIT2）是否支持P25
        /// </summary>
        public int RepeaterType
        {
            get { return this.repeaterType; }
            set { this.repeaterType = value; }
        }

        /// <summary>
        /// Kept in its own field: setting this flag does not change RepeaterType, setting
        /// RepeaterType does not change it, and the same holds for DMREnableFlag and P25EnableFlag.
        /// </summary>
        private int isAnalog = 0;
        /// <summary>
        /// 是否支持模拟 1-使能
        /// </summary>
        public int AnalogEnableFlag
        {
            get { return this.isAnalog; }
            set { this.isAnalog = value; }
        }

        private int isDigital = 0;
        /// <summary>
        /// 是否支持数字 1-使能
        /// </summary>
        public int DMREnableFlag
        {
            get { return this.isDigital; }
            set { this.isDigital = value; }
        }

        private int isP25 = 0;
        /// <summary>
        /// 是否支持P25 1-使能
        /// </summary>
        public int P25EnableFlag
        {
            get { return this.isP25; }
            set { this.isP25 = value; }
        }

        #region 中继模式
        private string repeaterName = null;
        /// <summary>
        /// 基台名称
        /// </summary>
        public string RepeaterName
        {
            get { return this.repeaterName; }
            set { this.repeaterName = value; }
        }

        private int repeaterBandType = 0;
        /// <summary>
        /// 频率频段类型
        /// </summary>
        public int RepeaterBandType
        {
            get { return this.repeaterBandType; }
            set { this.repeaterBandType = value; }
        }

        /// <summary>
        /// RX and TX frequencies are kept separately and may differ; nothing here requires or
        /// computes an offset between them.
        /// </summary>
        private int rxFreq = 0;
        /// <summary>
        /// RX工作频率
        /// </summary>
        public int RxFreq
        {
            get { return this.rxFreq; }
            set { this.rxFreq = value; }
        }

        private int txFreq = 0;
        /// <summary>
        /// TX工作频率
        /// </summary>
        public int TxFreq
        {
            get { return this.txFreq; }
            set { this.txFreq = value; }
        }

        /// <summary>
        /// Bandwidths, like the frequencies, are set per direction and are not compared with each
        /// other.
        /// </summary>
        private int rxBandWide = 0;
        /// <summary>
        /// RX带宽
        /// </summary>
        public int RxBandWide
        {
            get { return this.rxBandWide; }
            set { this.rxBandWide = value; }
        }

        private int txBandWide = 0;
        /// <summary>
        /// TX带宽
        /// </summary>
        public int TxBandWide
        {
            get { return this.txBandWide; }
            set { this.txBandWide = value; }
        }


        private int repeaterDevice = 0;
        /// <summary>
        /// 基台设备号
        /// </summary>
        public int RepeaterDevice
        {
            get { return this.repeaterDevice; }
            set { this.repeaterDevice = value; }
        }
        /// <summary>
        /// HangTime, DetectTime and the other timing fields are raw ints; this class does no unit
        /// conversion.
        /// </summary>
        private int hangTime = 0;
        /// <summary>
        /// 采样超时
        /// </summary>
        public int HangTime
        {
            get { return this.hangTime; }
            set { this.hangTime = value; }
        }
        private int activationType = 0;
        /// <summary>
        /// 激活方式
        /// </summary>
        public int ActivationType
        {
            get { return this.activationType; }
            set { this.activationType = value; }
        }
        private int minRSSI = 0;
        /// <summary>
        /// 链路激活RSSI门限
        /// </summary>
        public int MinRSSI
        {
            get { return this.minRSSI; }
            set { this.minRSSI = value; }
        }
        /// <summary>
        /// AutoDetectEnable and DetectTime are separate fields; nothing here clears DetectTime when
        /// the switch is off.
        /// </summary>
        private int autoDetectEnable = 0;
        /// <summary>
        /// 开关中心检测功能
        /// </summary>
        public int AutoDetectEnable
        {
            get { return this.autoDetectEnable; }
            set { this.autoDetectEnable = value; }
        }
        private int detectTime = 0;
        /// <summary>
        /// 中心检测时间
        /// </summary>
        public int DetectTime
        {
            get { return this.detectTime; }
            set { this.detectTime = value; }
        }
        private int roamingType = 0;
        /// <summary>
        /// 漫游类型
        /// </summary>
        public int RoamingType
        {
            get { return this.roamingType; }
            set { this.roamingType = value; }
        }
        /// <summary>
        /// Stored independently of RxFreq and TxFreq; enabling it does not swap those values in
        /// this object.
        /// </summary>
        private int txRxReverseEnable = 0;
        /// <summary>
        /// 双工开关功能使能
        /// </summary>
        public int TXRXReverseEnable
        {
            get { return this.txRxReverseEnable; }
            set { this.txRxReverseEnable = value; }
        }
        #endregion
    }
}
