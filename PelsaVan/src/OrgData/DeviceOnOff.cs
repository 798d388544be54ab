/*
 * Plain row object pairing an integer device ID with its on/off integer.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// 外设的开关（tabDeviceOnOff 的一行）
    /// </summary>
    public class DeviceOnOff
    {
        public int DeviceId { get; set; }

        public int OnOff { get; set; }
    }
}
