using System.Collections.Generic;
using PelsaVan.PpsSystemData;
using PelsaVan.OrgData;
using PelsaVan.SignalingStandard;

namespace PelsaVan.DataRepository
{
    /// <summary>
    /// Repository for SRadio organization data; it reads and rebuilds the organization, group,
    /// members and device records.
    /// </summary>
    public interface ISRadioDataRepository : PelsaVan.Business.IU4PPSDataRepository, IDataRepository
    {
        #region 获取组织结构信息和日期等

        /// <summary>
        /// 取组织结构信息和日期等
        /// </summary>
        /// <remarks>取组织结构信息和日期等。</remarks>
        /// <returns>组织结构信息</returns>
        Organization GetOrganization();

        /// <summary>
        /// 取组
        /// </summary>
        /// <remarks>取组。</remarks>
        /// <returns>组</returns>
        Group GetGroup();

        /// <summary>
        /// Returns every member record; it is not filtered by group.
        /// </summary>
        List<Member> GetAllMemberList();

        #endregion

        /// <summary>
        /// 保存公共信息
        /// </summary>
        /// <param name="pubInfo">公共信息</param>
        void Insert(PublicInfo pubInfo);

        /// <summary>
        /// 保存组织信息
        /// </summary>
        /// <param name="org">组织信息</param>
        void Insert(Organization org);

        /// <summary>
        /// 保存组信息
        /// </summary>
        /// <param name="group">组信息</param>
        void Insert(Group group);
        /// <summary>
        /// Saves the group that covers all members, apart from Insert(Group).
        /// </summary>
        void InsertGroup_All(Group group_all);

        /// <summary>
        /// 保存组与人员关系
        /// </summary>
        /// <param name="groupAndMembers">组与人员关系</param>
        void Insert(GroupAndMembers groupAndMembers);

        /// <summary>
        /// 保存人员信息
        /// </summary>
        /// <param name="member">人员信息</param>
        void Insert(Member member);

        /// <summary>
        /// 保存设备类型信息
        /// </summary>
        /// <param name="deviceTypeList">设备类型信息集合</param>
        void Insert(List<RadioDevType> deviceTypeList);

        /// <summary>
        /// 保存设备定位信息
        /// </summary>
        /// <param name="deviceAssign">设备定位信息</param>
        void Insert(DeviceAssign deviceAssign);

        /// <summary>
        /// 更新组织信息
        /// </summary>
        /// <param name="org">组织信息</param>
        void Update(Organization org);

        /// <summary>
        /// 更新组信息
        /// </summary>
        /// <param name="org">组信息</param>
        void Update(Group org);

        /// <summary>
        /// 删除人员信息
        /// </summary>
        void DeleteAllMembers();

        /// <summary>
        /// 删除设备类型信息
        /// </summary>
        void DeleteAllDeviceTypes();

        /// <summary>
        /// 删除组人员关系
        /// </summary>
        void DeleteAllGroupMembers();

        /// <summary>
        /// 删除组织设备关系
        /// </summary>
        void DeleteAllDeviceAssigns();
    }
}
