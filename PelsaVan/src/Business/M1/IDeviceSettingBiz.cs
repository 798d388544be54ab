/*
 * Declares reading, inserting and updating the device record, plus member saves.
 */
using PelsaVan.M1Data;
using System.Collections.Generic;
using PelsaVan.OrgData;
using PelsaVan.SignalingStandard;

namespace PelsaVan.Business.M1
{
    public interface IDeviceSettingBiz : IBizBase
    {
        /// <summary>
        /// errMsg is ref, so it must hold a value before the call.
        /// </summary>
        Device GetDevice(ref string errMsg);
        List<Member> GetAllDevices();
        bool InserDevice(Device device, int m1DeviceTypeID, ref string errorMsg);
        bool UpdateDevice(Device device, ref string errorMsg);
        Dictionary<int, string> GetTxProwerDataDicts(int identity);
        void UpdateDataForSingleDevice(List<Member> allMembers, List<MemberAddress> allMemberaddress, string strDeviceNo);
        bool SaveMembers(List<Member> list, Organization org, ref string errorMsg);
    }
}
