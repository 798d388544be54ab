/*
 * Plain row object for three alarm triggers: tilt, stillness and free fall. Each trigger has an
 * on/off integer, a duration and a pre-alert time.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// 倒地报警设置：倾斜、静止、自由落体（tabManDownSetting 的一行）
    /// </summary>
    public class ManDownSetting
    {
        public string ID { get; set; }

        public int TiltOnOff { get; set; }

        /// <summary>
        /// Only tilt has a level field; the other two triggers have none.
        /// </summary>
        public int TiltLevel { get; set; }

        public int TiltDuration { get; set; }

        public int TilePreAlertTime { get; set; }

        public int StillOnOff { get; set; }

        public int StillDuration { get; set; }

        public int StillPreAlertTime { get; set; }

        public int FreeFallOnOff { get; set; }

        public int FreeFallDuration { get; set; }

        public int FreeFallPreAlertTime { get; set; }
    }
}
