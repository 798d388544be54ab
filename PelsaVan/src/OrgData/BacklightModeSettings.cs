/*
 * Plain row object whose mode, level and brightness are bare integers, with no range checks
 * applied here.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// 背光模式和亮度（tabBackLightModeSettings 的一行）
    /// </summary>
    public class BacklightModeSettings
    {
        public int ID { get; set; }

        public int Mode { get; set; }

        public int BrightLevel { get; set; }

        public int Brightness { get; set; }
    }
}
