using System;
using System.Collections.Generic;
using System.Linq;
using PelsaVan.Business;
using PelsaVan.OrgData;

namespace PelsaVan.DataRepository
{
    /// <summary>
    /// The organisation of a profile made for a single radio: one group that holds the members.
    /// Only what the program calls is there yet: the other members of ISRadioDataRepository have
    /// no caller and throw NotImplementedException.
    /// </summary>
    public class SRadioDataRepository : U4PPSDataRepository, ISRadioDataRepository
    {
        public SRadioDataRepository(string conn)
            : base(conn)
        {
        }

        /// <summary>
        /// The first group that is not the all-group, null when there is none.
        /// </summary>
        public Group GetGroup()
        {
            return GetGroupEntity().FirstOrDefault();
        }

        /// <summary>
        /// Adds to the transaction: the group's members become those given.
        /// </summary>
        public void Insert(GroupAndMembers groupAndMembers)
        {
            strSql += SaveGroupMember(new List<GroupAndMembers> { groupAndMembers });
        }

        public List<Member> GetAllMemberList() => throw new NotImplementedException();
        public void Insert(PublicInfo pubInfo) => throw new NotImplementedException();
        public void Insert(Organization org) => throw new NotImplementedException();
        public void Insert(Group group) => throw new NotImplementedException();
        public void InsertGroup_All(Group group_all) => throw new NotImplementedException();
        public void Insert(Member member) => throw new NotImplementedException();
        public void Insert(List<RadioDevType> deviceTypeList) => throw new NotImplementedException();
        public void Insert(DeviceAssign deviceAssign) => throw new NotImplementedException();
        public void Update(Organization org) => throw new NotImplementedException();
        public void Update(Group org) => throw new NotImplementedException();
        public void DeleteAllMembers() => throw new NotImplementedException();
        public void DeleteAllDeviceTypes() => throw new NotImplementedException();
        public void DeleteAllGroupMembers() => throw new NotImplementedException();
        public void DeleteAllDeviceAssigns() => throw new NotImplementedException();
    }
}
