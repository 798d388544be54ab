/*
 * Holds one set of voice call options as integer fields, keyed by SettingID: call time limits,
 * transmit timing values and on/off switches for audio features. Each property is a plain get/set
 * over its own field, with no range checks and no link between fields.
 */
namespace PelsaVan.OrgData
{
    public class VoiceCall
    {
        private int settingID = 0;
        /// <summary>
        /// 配置ID
        /// </summary>
        public int SettingID
        {
            get { return settingID; }
            set { settingID = value; }
        }

        /// <summary>
        /// The option, the user-defined limit and the change time are separate fields; setting the
        /// option does not fill or clear UserDefineCallTimeLimit.
        /// </summary>
        private int callTimeLimitOption = 0;
        /// <summary>
        ///  通话时长限制选项
        /// </summary>
        public int CallTimeLimitOption
        {
            get { return callTimeLimitOption; }
            set { callTimeLimitOption = value; }
        }

        private int userDefineCallTimeLimit = 0;
        /// <summary>
        /// 通话时长限制定义
        /// </summary>
        public int UserDefineCallTimeLimit
        {
            get { return userDefineCallTimeLimit; }
            set { userDefineCallTimeLimit = value; }
        }

        private int callTimeLimitChangeTime = 0;
        /// <summary>
        /// 通话时长限制变化时间
        /// </summary>
        public int CallTimeLimitChangeTime
        {
            get { return callTimeLimitChangeTime; }
            set { callTimeLimitChangeTime = value; }
        }

        /// <summary>
        /// Storing a new value here has no other effect in this class.
        /// </summary>
        private int leaderImpolite = 0;
        /// <summary>
        /// 龙头不礼貌时间;
        /// <para>更改后是否需要重启电台,请查看文档</para>
        /// </summary>
        public int LeaderImpolite
        {
            get { return leaderImpolite; }
            set { leaderImpolite = value; }
        }

        private int penaltyTime = 0;
        /// <summary>
        /// 惩罚时限
        /// </summary>
        public int PenaltyTime
        {
            get { return penaltyTime; }
            set { penaltyTime = value; }
        }

        /// <summary>
        /// Only the number is stored; this setter starts and clears no timer.
        /// </summary>
        private int callBackTime = 0;
        /// <summary>
        /// 等待时间;
        /// 如果发现等待时间过长发射机一直在发射，影响其他用户发射，
        /// 则需要点击此按钮对等带定时器模式进行清除
        /// </summary>
        public int CallBackTime
        {
            get { return callBackTime; }
            set { callBackTime = value; }
        }

        /// <summary>
        /// DetectCHFree and the switches after it are ints rather than bools, so values other than
        /// 0 and 1 are stored unchanged.
        /// </summary>
        private int detectCHFree = 0;
        /// <summary>
        /// 侦听信道空闲功能
        /// </summary>
        public int DetectCHFree
        {
            get { return detectCHFree; }
            set { detectCHFree = value; }
        }

        private int sideTone = 0;
        /// <summary>
        /// 侧音音量调节:
        /// 发射时听自己话音功能开关
        /// </summary>
        public int SideTone
        {
            get { return sideTone; }
            set { sideTone = value; }
        }

        private int autoMute = 0;
        /// <summary>
        /// 发射后自动静噪
        /// </summary>
        public int AutoMute
        {
            get { return autoMute; }
            set { autoMute = value; }
        }

        private int wisperOnOff = 0;
        /// <summary>
        /// 悄悄话开关
        /// </summary>
        public int WisperOnOff
        {
            get { return wisperOnOff; }
            set { wisperOnOff = value; }
        }

        /// <summary>
        /// Unlike the other fields it has no initializer, but an int field still starts at 0, so a
        /// new object begins with the same value as the others.
        /// </summary>
        private int echoCannelOnOff;
        /// <summary>
        /// 回声消除开关
        /// </summary>
        public int EchoCannelOnOff
        {
            get { return echoCannelOnOff; }
            set { echoCannelOnOff = value; }
        }

        private int nPPOnOff = 0;
        /// <summary>
        /// 非线性处理开关
        /// </summary>
        public int NPPOnOff
        {
            get { return nPPOnOff; }
            set { nPPOnOff = value; }
        }
    }
}
