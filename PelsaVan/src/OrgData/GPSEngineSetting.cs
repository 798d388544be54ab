/*
 * Plain row object of integer settings for GPS saving and loss monitoring.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// GPS 引擎设置（tabGPSEngineSetting 的一行；LostTime 不存表）
    /// </summary>
    public class GPSEngineSetting
    {
        public int SaveGpsInterval { get; set; }

        public int SaveGpsDistance { get; set; }

        public int LostMonitor { get; set; }

        /// <summary>
        /// Callers should not expect this value to come back from the table.
        /// </summary>
        public int LostTime { get; set; }

        public int MonitorInterval { get; set; }
    }
}
