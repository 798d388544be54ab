/*
 * Holds one ring-mode configuration as integer fields: the sound mode and its timing, vibration
 * cycling, and alert durations split by signalling type. Each is a plain get/set over a field that
 * starts at 0, with no range checks and no link between fields.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// 铃声模式设置
    /// </summary>
    public class RingModeSetting
    {
        private int ringModeid = 0;
        /// <summary>
        /// 铃声模式ID
        /// </summary>
        public int RingModeid
        {
            get { return ringModeid; }
            set { ringModeid = value; }
        }

        /// <summary>
        /// Only 1 is documented as on; the setter stores any int unchanged.
        /// </summary>
        private int ringModeisOn = 0;
        /// <summary>
        /// 铃声模式是否开启 1-开启
        /// </summary>
        public int RingModeisOn
        {
            get { return ringModeisOn; }
            set { ringModeisOn = value; }
        }

        /// <summary>
        /// The mode value does not gate the other fields: interval, vibration and alert settings
        /// are stored whatever the mode, so a reader must itself pick the ones that apply.
        /// </summary>
        private int ringModemode = 0;
        /// <summary>
        /// 铃声模式-声音模式 0:,1:振动，2：连续单音，3：间隔单音，4:模拟双音顺序模式
        /// </summary>
        public int RingModemode
        {
            get { return ringModemode; }
            set { ringModemode = value; }
        }

        private int ringModetime = 0;
        /// <summary>
        /// 铃声持续时间
        /// </summary>
        public int RingModetime
        {
            get { return ringModetime; }
            set { ringModetime = value; }
        }

        /// <summary>
        /// Stored independently of RingModetime; no check keeps it shorter or longer than the ring
        /// duration.
        /// </summary>
        private int ringModeIntervalTime = 0;
        /// <summary>
        ///铃声间隔时间
        /// </summary>
        public int RingModeIntervalTime
        {
            get { return ringModeIntervalTime; }
            set { ringModeIntervalTime = value; }
        }

        /// <summary>
        /// The on and off times below are kept even when cycling vibration is disabled; this flag
        /// does not clear them.
        /// </summary>
        private int ringModeIsVibInterval = 0;
        /// <summary>
        /// 是否循环震动
        /// </summary>
        public int RingModeIsVibInterval
        {
            get { return ringModeIsVibInterval; }
            set { ringModeIsVibInterval = value; }
        }

        private int ringModeVibIntervalOnTime = 0;
        /// <summary>
        /// ,循环震动开启时长
        /// </summary>
        public int RingModeVibIntervalOnTime
        {
            get { return ringModeVibIntervalOnTime; }
            set { ringModeVibIntervalOnTime = value; }
        }

        private int ringModeVibIntervalOffTime = 0;
        /// <summary>
        /// 循环震动关闭时长
        /// </summary>
        public int RingModeVibIntervalOffTime
        {
            get { return ringModeVibIntervalOffTime; }
            set { ringModeVibIntervalOffTime = value; }
        }

        private int ringModeisVoiceStartStopRing = 0;
        /// <summary>
        /// 声音后是否停止铃声
        /// </summary>
        public int RingModeisVoiceStartStopRing
        {
            get { return ringModeisVoiceStartStopRing; }
            set { ringModeisVoiceStartStopRing = value; }
        }

        /// <summary>
        /// TwoToneAlertType and the three durations after it are independent of RingModemode and of
        /// each other; each alert family keeps its own duration.
        /// </summary>
        private int twoToneAlertType = 0;
        /// <summary>
        /// 双音振铃类型
        /// </summary>
        public int TwoToneAlertType
        {
            get { return this.twoToneAlertType; }
            set { this.twoToneAlertType = value; }
        }
        private int twoToneAlertDuration = 0;
        /// <summary>
        /// 双音振铃时长
        /// </summary>
        public int TwoToneAlertDuration
        {
            get { return this.twoToneAlertDuration; }
            set { this.twoToneAlertDuration = value; }
        }
        private int fiveToneMdcAlertDuration = 0;
        /// <summary>
        /// 五音&MDC振铃时长
        /// </summary>
        public int FiveToneMdcAlertDuration
        {
            get { return this.fiveToneMdcAlertDuration; }
            set { this.fiveToneMdcAlertDuration = value; }
        }
        private int digitalAlertDuration = 0;
        /// <summary>
        /// 数字振铃时长
        /// </summary>
        public int DigitalAlertDuration
        {
            get { return this.digitalAlertDuration; }
            set { this.digitalAlertDuration = value; }
        }
    }
}
