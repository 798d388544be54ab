using System;
using System.Collections.Generic;
using PelsaVan.DataRepository;
using PelsaVan.OrgData;
using PelsaVan.SRadioData;

namespace PelsaVan.Business.SingleRadio
{
    /// <summary>
    /// Settings of a profile made for a single radio. Only what the program calls is there yet:
    /// the other members of ISRadioSettingBiz have no caller and throw NotImplementedException.
    /// </summary>
    public class SRadioSettingBiz : BizBaze, ISRadioSettingBiz
    {
        /// <summary>
        /// The members given become the members of the radio's group; false when that fails or
        /// the profile has no group.
        /// </summary>
        public bool SaveGroupMember(List<Member> member)
        {
            try
            {
                ISRadioDataRepository repository = new SRadioDataRepository(DbFileFullPath);
                repository.BeginTransaction();
                repository.Insert(new GroupAndMembers { Group = repository.GetGroup(), Members = member });
                repository.CommitTransaction();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        public SRadio GetSingleRadio(ref string errMsg) => throw new NotImplementedException();
        public bool InserSingleRadio(SRadio sRadio, ref string errorMsg) => throw new NotImplementedException();
        public bool UpdateSingleRadio(SRadio sRadio, ref string errorMsg) => throw new NotImplementedException();
        public bool SaveSingleRadio(OpCode op, SRadio sRadio, ref string errorMsg) => throw new NotImplementedException();
        public List<Member> GetAllMembers() => throw new NotImplementedException();
        public Group GetGroup() => throw new NotImplementedException();
    }
}
