/*
 * Declares reads and writes of the single-radio record, plus access to its members and group.
 */
using PelsaVan.OrgData;
using System.Collections.Generic;
using PelsaVan.SRadioData;

namespace PelsaVan.Business.SingleRadio
{
    public interface ISRadioSettingBiz : IBizBase
    {
        SRadio GetSingleRadio(ref string errMsg);
        bool InserSingleRadio(SRadio sRadio, ref string errorMsg);
        bool UpdateSingleRadio(SRadio sRadio, ref string errorMsg);
        /// <summary>
        /// Adds an OpCode argument to the record-and-error signature that the insert and update
        /// methods share.
        /// </summary>
        bool SaveSingleRadio(OpCode op, SRadio sRadio, ref string errorMsg);
        List<Member> GetAllMembers();
        bool SaveGroupMember(List<Member> member);
        Group GetGroup();    
    }
}
