/*
 * Declares the organization-wide business operations: the organization record with its step and
 * version counters, groups, members and their addresses, device and assignment lists, custom alert
 * tones, and copying database files into place. Many reads come in two forms, typed lists and
 * DataTables. Several writes are overloads that differ only in parameter types, so the static type
 * of each argument decides which one runs.
 */
using System.Collections.Generic;
using System.Data;
using PelsaVan.OrgData;
using PelsaVan.SignalingStandard;

namespace PelsaVan.Business.OrgBusiness
{
    public interface IOrganizationBiz : IBizBase
    {
        void UpdateOrgStep(int currentStep);
        void UpdateModifyDate();
        string GetNextOrgID();
        Organization GetOrganization();
        void UpdateOrgDBVersion(int version);

        /// <summary>
        /// Has the same signature as ISRadioSettingBiz.GetAllMembers, so a class implementing both
        /// satisfies them with one method.
        /// </summary>
        List<Member> GetAllMembers();

        List<GroupAndMembers> GetGroupAndMembers();

        /// <summary>
        /// Insert is overloaded: this form takes a GroupAndMembers, and the other takes a Group
        /// with a member list.
        /// </summary>
        bool Insert(GroupAndMembers groupAndMembers);

        bool Delete(GroupAndMembers groupAndMembers);

        bool Update(GroupAndMembers groupAndMembers);

        /// <summary>
        /// Both frequencies are plain ints in receive-then-transmit order, so swapped arguments
        /// still compile.
        /// </summary>
        bool UpdateFreq(int minRxFreq, int minTxFreq);
        /// <summary>
        /// 新建Group，并且添加多个Radio，作为该Group的Member
        /// </summary>
        /// <param name="group"></param>
        /// <param name="allMembers"></param>
        /// <returns></returns>
        bool Insert(Group group, List<Member> allMembers);
        /// <summary>
        /// 获取所有组里的Group信息(调度组和仪表组)
        /// </summary>
        /// <returns></returns>
        DataTable GetGroupOfAllType();

        /// <summary>
        /// Shares its name with IDeviceSettingBiz.GetAllDevices but returns
        /// List&lt;RadioDevType&gt; instead of List&lt;Member&gt;, so a class implementing both
        /// interfaces must implement one of them explicitly.
        /// </summary>
        List<RadioDevType> GetAllDevices();

        List<DeviceAssign> GetAllDeviceAssign();
        /// <summary>
        /// 删除成员从通讯组device表
        /// </summary>
        /// <param name="lstDeletedMembers"></param>
        void DeleteGroupDeviceMember(List<Member> lstDeletedMembers);

        /// <summary>
        /// 生成G4对讲机信息，写入数据库（-1常规对讲机）
        /// </summary>
        /// <param name="rdtList"></param>
        bool Save(List<RadioDevType> rdtList);
        /// <summary>
        /// 生成G4对讲机中用户登录表,写入数据库（登录状态）
        /// </summary>
        /// <param name="list"></param>
        bool Save(List<DeviceAssign> list);
        /// <summary> 
        ///删除多余的成员
        /// </summary> 
        /// <param name="memberList"></param> 
        bool Save(List<Member> memberList);
        /// <summary>
        /// Save has four overloads, three of which take a List&lt;T&gt; that differs only in
        /// element type. Overload resolution uses the argument's static type, and a bare null
        /// argument is ambiguous among those three and does not compile.
        /// </summary>
        bool Save(Organization org, PublicInfo publicInfo, ref string errMsg);
        /// <summary>
        /// 查询组织机构的所有组
        /// </summary>
        /// <returns></returns>
        List<Group> GetAllGroups();

        List<Group> GetGroups();

        /// <summary>
        /// 查询所有组
        /// </summary>
        /// <returns></returns>
        Group GetTheAllGroup();
        /// <summary>
        /// 根据GroupID获取该Group下所有的Member
        /// </summary>
        /// <param name="groupID">groupID</param>
        /// <returns></returns>
        List<Member> GetMembersByGroupID(string groupID);

        /// <summary>
        /// （复制新建组织机构）更新组织机构下的内容
        /// </summary>
        /// <returns></returns>
        bool UpdateAllDataAfterCopy(bool isCopy, ref string errorMsg);

        List<ConsoleSettingParam> GetAllConsoles();
        /// <summary>
        /// 检查组织机构名称
        /// </summary>
        /// <param name="OrgName"></param>
        /// <returns></returns>
        bool CheckOrgName(string OrgName);
        bool CheckGroupName(Group group);

        /// <summary>
        /// 从组织机构数据库中读取Group数据
        /// </summary>
        /// <returns></returns>
        DataTable GetAllGroup();

        /// <summary>
        ///从组织机构数据库中读取ACK Settings 数据
        /// </summary>
        /// <returns></returns>
        DataTable GetAllACKSettings();
        DataTable GetAssociateGroup(int p);

        /// <summary>
        /// SaveGroup and SaveMember report their result as a string rather than a bool.
        /// </summary>
        string SaveGroup(DataTable dt);
         
        /// <summary>
        /// 从组织机构数据库中读取Radio 数据
        /// </summary>
        /// <returns></returns>
        DataTable GetAllMember();

        string SaveMember(DataTable dt);

        /// <summary>
        ///从组织机构数据库中读取Radio 数据
        /// </summary>
        /// <returns></returns>
        DataTable GetMyPagerID();
        /// <summary>
        /// 从组织机构数据库中读取Dispatch ID
        /// </summary>
        /// <returns></returns>
        DataTable GetAllDispatchID();
        Member GetMemberByID(string strId);

        /// <summary>
        /// SaveGroupMember has three overloads: this one returns a string, the other two return
        /// bool with errMsg as a leading ref parameter, and the last of them adds a dispatch
        /// address table.
        /// </summary>
        string SaveGroupMember(List<GroupAndMembers> lstGroupMember);
        bool SaveGroupMember(ref string errMsg,
            DataTable dtMemberAddress,
            DataTable dtGroupAddress,
            List<GroupAndMembers> lstGroupMembers);
        bool SaveGroupMember(ref string errMsg,
            DataTable dtMemberAddress,
            DataTable dtGroupAddress,
            DataTable dtDispatchAddress,
            List<GroupAndMembers> lstGroupMembers);

        /// <summary>
        /// 将MFG.db复制至CPS目录下
        /// </summary>
        /// <param name="mfbDBFullPath"></param>
        /// <returns></returns>
        bool CopyMfgDB(string mfbDBFullPath);

        /// <summary>
        /// 将BSS.db复制至CPS目录下
        /// </summary>
        /// <param name="bssDBFullPath"></param>
        /// <returns></returns>
        bool CopyBssDB(string bssDBFullPath);

        List<GroupAddress> GetAllGroupAddress();

        List<MemberAddress> GetAllMemberAddress();

        List<MemberAddress> GetMyPagerIDAddress();

        List<MemberAddress> GetAllDispatchIDAddress();

        List<ProtocolType> GetUsedProtocolType();

        /// <summary>
        /// The protocol is an int here, while GetUsedProtocolType returns ProtocolType values, so
        /// passing one needs a cast; for example, (int)ProtocolType.P25C is 8.
        /// </summary>
        GroupAddress GetGroupAddressByIDProtocolType(string GroupID, int intProtocoltype);

        bool InitPPSDB();

        string GetModel();

        string GetProductSerialName();

        /// <summary>
        /// Both arguments are strings, with the new name first, so swapped arguments still compile.
        /// </summary>
        bool UpdateMemberNameForG4(string newUserName, string newUserDeviceID);

        List<CustomAlertTone> GetCustomToneInfoList();

        /// <summary>
        /// errorMsg is ref and must be assigned before the call.
        /// </summary>
        bool SaveCustomTone(List<CustomAlertTone> list, ref string errorMsg);

        void ClearCustomTone(int p);

        DataTable GetSubGroupAlternativeList(List<int> subProtocolList);
    }
}
