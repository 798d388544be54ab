/*
 * Carries the settings of one P25 trunking mode: system identifiers, a transmit mode ID, two int
 * flags and a full-spectrum scan made of a count plus up to three ranges, each with start, end and
 * step frequencies. Every property is a plain get/set over its own field, with no validation and
 * no link between members, so callers must keep the values consistent themselves.
 */
namespace PelsaVan.OrgData
{
    public class P25TrunkingMode
    {
        /// <summary>
        /// Stored as a plain int; the class does not check its width or range.
        /// </summary>
        private int wacnID;
        /// <summary>
        /// 广域网码/子系统码
        /// </summary>
        public int WacnID
        {
            get { return wacnID; }
            set { wacnID = value; }
        }

        private int systemID;
        /// <summary>
        /// 系统码
        /// </summary>
        public int SystemID
        {
            get { return systemID; }
            set { systemID = value; }
        }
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
        /// Flags are ints rather than bools, so any value can be stored; this class gives no
        /// meaning to particular values.
        /// </summary>
        private int checkSkipFlag;
        /// <summary>
        /// 检查静默组标记
        /// </summary>
        public int CheckSkipFlag
        {
            get { return checkSkipFlag; }
            set { checkSkipFlag = value; }
        }
        private int fullSpectrumScanFlag;
        /// <summary>
        /// 全频谱扫描标记
        /// </summary>
        public int FullSpectrumScanFlag
        {
            get { return fullSpectrumScanFlag; }
            set { fullSpectrumScanFlag = value; }
        }

        private int fullSpectrumScanTimer;
        /// <summary>
        /// 全频谱扫描定时器
        /// </summary>
        public int FullSpectrumScanTimer
        {
            get { return fullSpectrumScanTimer; }
            set { fullSpectrumScanTimer = value; }
        }

        /// <summary>
        /// Nothing ties this count to the three range field groups below; unused ranges simply keep
        /// their values, which are 0 on a new instance.
        /// </summary>
        private int fullSpectrumScanRanges;
        /// <summary>
        /// 全频谱扫描范围
        /// </summary>
        public int FullSpectrumScanRanges
        {
            get { return fullSpectrumScanRanges; }
            set { fullSpectrumScanRanges = value; }
        }

        /// <summary>
        /// Range data is laid out as separate fields per range number rather than an array, so
        /// supporting a fourth range means adding new start, end and step members.
        /// </summary>
        private int startFreqOfRange1;
        /// <summary>
        /// 频段1开始频率
        /// </summary>
        public int StartFreqOfRange1
        {
            get { return startFreqOfRange1; }
            set { startFreqOfRange1 = value; }
        }
        private int startFreqOfRange2;
        /// <summary>
        ///  频段2开始频率
        /// </summary>
        public int StartFreqOfRange2
        {
            get { return startFreqOfRange2; }
            set { startFreqOfRange2 = value; }
        }

        private int startFreqOfRange3;
        /// <summary>
        /// 频段3开始频率
        /// </summary>
        public int StartFreqOfRange3
        {
            get { return startFreqOfRange3; }
            set { startFreqOfRange3 = value; }
        }

        /// <summary>
        /// No check enforces that an end frequency lies at or above its start.
        /// </summary>
        private int endFreqOfRange1;
        /// <summary>
        /// 频段1结束频率
        /// </summary>
        public int EndFreqOfRange1
        {
            get { return endFreqOfRange1; }
            set { endFreqOfRange1 = value; }
        }

        private int endFreqOfRange2;
        /// <summary>
        /// 频段2结束频率
        /// </summary>
        public int EndFreqOfRange2
        {
            get { return endFreqOfRange2; }
            set { endFreqOfRange2 = value; }
        }
        private int endFreqOfRange3;
        /// <summary>
        /// 频段3结束频率
        /// </summary>
        public int EndFreqOfRange3
        {
            get { return endFreqOfRange3; }
            set { endFreqOfRange3 = value; }
        }
        /// <summary>
        /// Step sizes may be 0 or negative; any code that divides by or iterates on them must guard
        /// that case itself.
        /// </summary>
        private int stepSizeOfRange1;
        /// <summary>
        /// 频段1的频率步进
        /// </summary>
        public int StepSizeOfRange1
        {
            get { return stepSizeOfRange1; }
            set { stepSizeOfRange1 = value; }
        }
        private int stepSizeOfRange2;
        /// <summary>
        ///频段2的频率步进 
        /// </summary>
        public int StepSizeOfRange2
        {
            get { return stepSizeOfRange2; }
            set { stepSizeOfRange2 = value; }
        }
        private int stepSizeOfRange3;
        /// <summary>
        /// 频段3的频率步进
        /// </summary>
        public int StepSizeOfRange3
        {
            get { return stepSizeOfRange3; }
            set { stepSizeOfRange3 = value; }
        }
    }
}
