/*
 * Groups the repeat count, duration, interval and in/out range check values for a range alert as
 * plain int properties, with no validation, defaults or units enforced.
 */
namespace PelsaVan.OrgData
{
    public class RangeAlertSetting
    {
        private int alertRepeatedly;
        /// <summary>
        /// 报警次数
        /// </summary>
        public int AlertRepeatedly
        {
            get { return alertRepeatedly; }
            set { alertRepeatedly = value; }
        }
        private int alertDuration;
        /// <summary>
        /// 报警持续时间
        /// </summary>
        public int AlertDuration
        {
            get { return alertDuration; }
            set { alertDuration = value; }
        }
        private int alertInterval;
        /// <summary>
        /// 报警间隔
        /// </summary>
        public int AlertInterval
        {
            get { return alertInterval; }
            set { alertInterval = value; }
        }
        /// <summary>
        /// Stored as an int, not a bool, so any value is allowed; the two check values below are
        /// not derived from it.
        /// </summary>
        private int inOutRangeAlert;
        /// <summary>
        /// 出界范围检查
        /// </summary>
        public int InOutRangeAlert
        {
            get { return inOutRangeAlert; }
            set { inOutRangeAlert = value; }
        }

        /// <summary>
        /// These two properties use lower-case public names over fields suffixed Value; callers
        /// bind to the public names, so renaming them changes the type's surface.
        /// </summary>
        private int outRangeCheckTimerValue;
        /// <summary>
        /// 出界范围检查次数
        /// </summary>
        public int outRangeCheckTimer
        {
            get { return outRangeCheckTimerValue; }
            set { outRangeCheckTimerValue = value; }
        }
        private int inRangeCheckTimerValue;
        /// <summary>
        /// 进入界范围检查次数
        /// </summary>
        public int inRangeCheckTimer
        {
            get { return inRangeCheckTimerValue; }
            set { inRangeCheckTimerValue = value; }
        }
    }
}
