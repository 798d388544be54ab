/*
 * Plain row object of the default duty status, duty cycle, duty window and off-duty record flag.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// 值班状态和值班时间（tabDutyStatusSetting 的一行）
    /// </summary>
    public class DutyStatusSetting
    {
        public int DefaultDutyStatus { get; set; }

        public int DutyCycle { get; set; }

        /// <summary>
        /// Start and end times are split into separate hour and minute integers, and nothing here
        /// checks their ranges.
        /// </summary>
        public int StartTimeHr { get; set; }

        public int StartTimeMin { get; set; }

        public int EndTimeHr { get; set; }

        public int EndTimeMin { get; set; }

        public int OffDutyRecordFlag { get; set; }
    }
}
