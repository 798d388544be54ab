/*
 * Holds a reminder alert option and three timing values as plain ints with no checks.
 */
namespace PelsaVan.OrgData
{
    public class ReminderAlertSetting
    {
        /// <summary>
        /// 发送PTT才执行提醒(1字节):0:无报提，1:PTT1,2:PTT2,3:PTT1和PTT2
        /// 此功能只用于配置搬移之用，PPS均不转换
        /// </summary>
        private int reminderAlertOption;
        /// <summary>
        /// 发送PTT才执行提醒(1字节):0:无报提，1:PTT1,2:PTT2,3:PTT1和PTT2
        /// 此功能只用于配置搬移之用，PPS均不转换
        /// </summary>
        public int ReminderAlertOption
        {
            // The option codes act as two bits: 3 equals 1 | 2, meaning both PTT1 and PTT2; values
            // outside 0-3 are not rejected.
            get { return reminderAlertOption; }
            set { reminderAlertOption = value; }
        }

        /// <summary>
        /// A new instance holds 0 in each timing field; the defaults named in the comments are not
        /// assigned by this class, so whoever creates it must set them.
        /// </summary>
        private int reminderAlertInterval;
        /// <summary>
        /// 默认值10000，单位ms，报提间隔，实际含义为收到下次指令的间隔 
        /// </summary>
        public int ReminderAlertInterval
        {
            get { return reminderAlertInterval; }
            set { reminderAlertInterval = value; }
        }

        private int reminderAlertTimeout;
        /// <summary>
        /// 默认值60000，单位ms，PTT1一直下去 多久开始报提超时提醒 
        /// </summary>
        public int ReminderAlertTimeout
        {
            get { return reminderAlertTimeout; }
            set { reminderAlertTimeout = value; }
        }

        private int reminderAlertDuration;
        /// <summary>
        /// 默认值5000;单位ms，报提超时提醒持续时间，实际含义为收到下次指令的间隔  间隔值可调，不支持0
        /// </summary>
        public int ReminderAlertDuration
        {
            get { return reminderAlertDuration; }
            set { reminderAlertDuration = value; }
        }
    }
}
