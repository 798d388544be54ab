/*
 * Settings store for the PPS view: the current system setting and the database path as read-only
 * properties, plus login user records selected by user type.
 */
using System;
using PelsaVan.PpsSystemData;

namespace PelsaVan.DataRepository
{
    /// <summary>
    /// PPS界面View层数据交互接口
    /// </summary>
    public interface IPpsSettingDataRepository : IDataRepository
    {
        /// <summary>
        /// Misc信息
        /// </summary>
        sysPpsSystemSetting PpsSystemSetting { get; }

        /// <summary>
        /// DB路径信息
        /// </summary>
        sysDbPathSetting DBPathSetting { get; }
        sysPpsSystemSetting GetLastestLoginUserName(UserType uType);

        bool UpdateUserPwd(sysPpsSystemSetting pss);
        bool AddUserPwd(sysPpsSystemSetting pss);
        string GetMaxLoginUserID();

        bool SaveDBPathSetting(sysDbPathSetting dp);
        /// <summary>
        /// Takes the login fields as separate values instead of a sysPpsSystemSetting, unlike
        /// UpdateUserPwd and AddUserPwd.
        /// </summary>
        bool UpdateLastLoginDate(
            int loginUserType,
            string strUserName,
            string strPassword,
            DateTime lastLoginTime);

        bool DeleteDBPathSetting(string sUserID);
    }
}
