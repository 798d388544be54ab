/*
 * Group address contract: reads group addresses, protocols and groups, saves the address list, and
 * finds one address by group id, protocol type and SA type.
 */
using System.Collections.Generic;
using PelsaVan.OrgData;
using PelsaVan.SignalingStandard;

namespace PelsaVan.Business
{
    public interface IProtocolIsnBiz : IBizBase
    {
        string Get5ToneAddressOfAllGroup();

        List<GroupAddress> GetAllGroupAddress();

        List<GroupProtocols> GetAllGroupProtocols();

        List<Group> GetAllGroupsIncludeALLGroup();

        bool SaveGroupAddress(List<GroupAddress> lstAllGroupAddress, ref string errorMsg);

        GroupAddress GetSingleGroupAddress(string strGroupId, int intProtocoltype, int intSaType);

        /// <summary>
        /// Same signatures as the checks in IMemberProtocolIsnBiz; sameAddressList must be assigned
        /// on every path.
        /// </summary>
        bool CheckAddressIfExist(List<MemberAddress> memberAddressList, List<GroupAddress> groupAddressList, out List<string> sameAddressList);

        bool CheckAddressIfExist(List<ConsoleAddress> consoleAddressList, List<GroupAddress> groupAddressList, out List<string> sameAddressList);
    }
}
