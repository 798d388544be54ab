/*
 * Plain row object of display flags and codes. Every field is an integer, including the alert tone
 * interval.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// 数据显示格式（tabDisplayFormatSetting 的一行）
    /// </summary>
    public class DisplayFormatSetting
    {
        public int FreqVisible { get; set; }

        public int MenuUIType { get; set; }

        public int GPSShowType { get; set; }

        public int AlertToneOnOff { get; set; }

        public int AlertToneInterval { get; set; }
    }
}
