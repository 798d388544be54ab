/*
 * Members start at 1, so the default value 0 names no member.
 */
namespace PelsaVan.PpsSystemData
{
    /// <summary>
    /// PPS连接方式
    /// </summary>
    public enum PPSConnType : int
    {
        USB = 1,
        Ethernet = 2,
        Bluetooth = 3,
    }
}
