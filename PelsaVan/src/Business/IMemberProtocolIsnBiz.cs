/*
 * Member address contract: reads member addresses, protocols and members, saves addresses, and
 * checks addresses for duplicates.
 */
using System.Collections.Generic;
using PelsaVan.OrgData;
using PelsaVan.SignalingStandard;

namespace PelsaVan.Business
{
    public interface IMemberProtocolIsnBiz : IBizBase
    {
        List<MemberAddress> GetAllMemberAddress();

        List<MemberProtocols> GetAllMemberProtocols();

        bool SaveMemberAddress(List<MemberAddress> lstAllMemberAddress, ref string errorMsg);

        List<Member> GetAllMembers();

        /// <summary>
        /// sameList is an out parameter, so an implementation must assign it on every return path.
        /// </summary>
        bool CheckHasSameAddress(List<Member> AllMembers, List<MemberAddress> MemberAddressList, out List<MemberAddress> sameList, ref string errorMsg);

        bool CheckAddressIfExist(List<MemberAddress> memberAddressList, List<GroupAddress> groupAddressList, out List<string> sameAddressList);

        /// <summary>
        /// Console-address overload; IProtocolIsnBiz declares both overloads with identical
        /// signatures, so one public method can satisfy both interfaces.
        /// </summary>
        bool CheckAddressIfExist(List<ConsoleAddress> consoleAddressList, List<GroupAddress> groupAddressList, out List<string> sameAddressList);
    }
}
