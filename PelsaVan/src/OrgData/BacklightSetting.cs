/*
 * Plain row object that pairs a default backlight-off time with separate mode and time values for
 * GPS display, scanning and text message editing.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// 背光关闭时间（tabBackLightSettings 的一行）
    /// </summary>
    public class BacklightSetting
    {
        public int Id { get; set; }

        public int DefaultTime { get; set; }

        public int ModeInGPSDisplay { get; set; }

        public int ModeInScan { get; set; }

        public int ModeInEditTextMsg { get; set; }

        public int TimeInEditTextMsg { get; set; }

        public int TimeInGPSDisplay { get; set; }

        public int TimeInScan { get; set; }
    }
}
