/*
 * Links a Member object to a device type, radio number and MSN. The member is held as an object
 * reference, not by its ID.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// 设备分配：哪个成员用哪种设备、台号和 MSN
    /// </summary>
    public class DeviceAssign
    {
        public string DeviceAssignId { get; set; }

        public string RadioNo { get; set; }

        public RadioDevType DeviceType { get; set; }

        public Member Member { get; set; }

        public string Msn { get; set; }
    }
}
