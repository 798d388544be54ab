using System.Collections.Generic;
using System.Data;
using PelsaVan.M1Data;
using PelsaVan.OrgData;
using PelsaVan.SignalingStandard;

namespace PelsaVan.DataRepository
{
    /// <summary>
    /// Repository for M1 organization data; writes are meant to sit between Begin and Commit.
    /// </summary>
    public interface IM1DataRepository : IDataRepository
    {
        #region 获取组织结构信息和日期等

        /// <summary>
        /// 取组织结构信息和日期等
        /// </summary>
        /// <remarks>取组织结构信息和日期等。</remarks>
        /// <returns>组织结构信息</returns>
        Organization GetOrganization();

        /// <summary>
        /// 取对讲设置
        /// </summary>
        /// <remarks>取对讲设置。</remarks>
        /// <returns>对讲设置</returns>
        TransmitMode GetTransmitMode();

        /// <summary>
        /// 取组
        /// </summary>
        /// <remarks>取组。</remarks>
        /// <returns>组</returns>
        DataTable GetGroup();

        /// <summary>
        /// 取设备定位信息
        /// </summary>
        /// <remarks>取设备定位信息</remarks>
        /// <returns>设备定位信息</returns>
        DeviceAssign GetDeviceAssign();

        #endregion

        /// <summary>
        /// 开启事务
        /// </summary>
        void Begin();
        /// <summary>
        /// 执行SQL事务
        /// </summary>
        void Commit();
        /// <summary>
        /// 删除人员信息
        /// </summary>
        void DeleteMembers();

        /// <summary>
        /// Like DeleteMembers, this clears the table before the new records are inserted.
        /// </summary>
        void DeleteM1DeviceType();

        /// <summary>
        /// Clear member addresses before inserting new ones with Insert(MemberAddress), or old rows
        /// stay beside the new ones.
        /// </summary>
        void DeleteMemberAddress();

        /// <summary>
        /// 更新人员信息
        /// </summary>
        /// <param name="member">人员信息</param>
        void Update(Member member);

        /// <summary>
        /// 更新组织信息
        /// </summary>
        /// <param name="org">组织信息</param>
        void Update(Organization org);

        /// <summary>
        /// 更新设备定位信息
        /// </summary>
        /// <param name="deviceAssign">设备定位信息</param>
        void Update(DeviceAssign deviceAssign);

        /// <summary>
        /// 插入手持终端与设备ID的关系(新)
        /// </summary>
        /// <param name="strMemberId">手持终端Id</param>
        /// <param name="strDeviceNo">设备ID</param>
        void Update(string strMemberId, string strDeviceNo);

        /// <summary>
        /// 保存人员信息
        /// </summary>
        /// <param name="member">人员信息</param>
        void Insert(Member member);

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
        /// 保存组与人员关系
        /// </summary>
        /// <param name="groupAndMembers">组与人员关系</param>
        void Insert(GroupAndMembers groupAndMembers);

        /// <summary>
        /// 保存设备类型信息
        /// </summary>
        /// <param name="deviceTypeList">设备类型信息</param>
        void Insert(List<RadioDevType> deviceTypeList);

        /// <summary>
        /// 保存设备定位信息
        /// </summary>
        /// <param name="deviceAssign">设备定位信息</param>
        void Insert(DeviceAssign deviceAssign);

        /// <summary>
        /// 保存设备对讲模式信息
        /// </summary>
        /// <param name="transmitMode">设备对讲模式信息</param>
        void Insert(TransmitMode transmitMode);

        /// <summary>
        /// 保存设备类型信息
        /// </summary>
        /// <param name="entity">设备类型信息</param>
        void Insert(M1DeviceType entity);

        /// <summary>
        /// Member addresses are written after DeleteMemberAddress has cleared the old ones.
        /// </summary>
        void Insert(MemberAddress memberaddress);

        /// <summary>
        /// Updates an existing device type record; use Insert for new ones.
        /// </summary>
        void Update(M1DeviceType entity);

        List<M1DeviceType> GetAllM1DeviceTypeList();

        /// <summary>
        /// Reads the stored current device type ID, which SaveM1DeviceTypeID writes.
        /// </summary>
        int GetM1DeviceTypeID();

        /// <summary>
        /// Stores the device type ID that GetM1DeviceTypeID reads back.
        /// </summary>
        void SaveM1DeviceTypeID(int deviceTypeID);
    }
}
