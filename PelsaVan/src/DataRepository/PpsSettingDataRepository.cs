using System;
using System.Globalization;
using PelsaVan.FilePath;
using PelsaVan.PpsSystemData;

namespace PelsaVan.DataRepository
{
    /// <summary>
    /// The PPS settings in the program's data database: the users of each user type with their
    /// passwords and last login, and the database path of each user.
    /// </summary>
    public class PpsSettingDataRepository : SQLiteDataRepository, IPpsSettingDataRepository
    {
        private const string C_DatetimeFormat = "yyyy-MM-dd HH:mm:ss";

        public override string ConnString
        {
            get { return PathsManagement.GetDataDbPathFullName(); }
        }

        /// <summary>
        /// The user who logged in last, of any type.
        /// </summary>
        public sysPpsSystemSetting PpsSystemSetting
        {
            get { return ExcFirst<sysPpsSystemSetting>("select * from sysPpsSystemSetting order by SysLastLoginDate desc;"); }
        }

        /// <summary>
        /// The database path of the user who logged in last.
        /// </summary>
        public sysDbPathSetting DBPathSetting
        {
            get
            {
                sysPpsSystemSetting pss = PpsSystemSetting;
                if (pss == null)
                    return null;
                return ExcFirst<sysDbPathSetting>(string.Format("select * from sysDbPathSetting where SysLoginUserID = {0};", pss.SysLoginUserID));
            }
        }

        /// <summary>
        /// A user who never logged in comes after those who did.
        /// </summary>
        public sysPpsSystemSetting GetLastestLoginUserName(UserType uType)
        {
            return ExcFirst<sysPpsSystemSetting>(string.Format("select * from sysPpsSystemSetting where SysLoginUserType = {0} order by SysLastLoginDate desc;", (int)uType));
        }

        public bool UpdateUserPwd(sysPpsSystemSetting pss)
        {
            return ExeNonQuery(string.Format("update sysPpsSystemSetting set SysLoginPassword = '{0}' where SysLoginUserID = {1};", EscapeSqlText(pss.SysLoginPassword), pss.SysLoginUserID));
        }

        public bool AddUserPwd(sysPpsSystemSetting pss)
        {
            return ExeNonQuery(InsertSql("sysPpsSystemSetting", pss));
        }

        public string GetMaxLoginUserID()
        {
            return ExcDataTable("select max(SysLoginUserID) from sysPpsSystemSetting;").Rows[0][0].ToString();
        }

        public bool SaveDBPathSetting(sysDbPathSetting dp)
        {
            return ExeNonQuery(string.Format("begin;delete from sysDbPathSetting where SysLoginUserID = {0};", dp.SysLoginUserID) + InsertSql("sysDbPathSetting", dp) + "commit;");
        }

        public bool UpdateLastLoginDate(int loginUserType, string strUserName, string strPassword, DateTime lastLoginTime)
        {
            return ExeNonQuery(string.Format("update sysPpsSystemSetting set SysLastLoginDate = '{0}' where SysLoginUserType = {1} and SysLoginUserName = '{2}' and SysLoginPassword = '{3}';",
                lastLoginTime.ToString(C_DatetimeFormat, CultureInfo.InvariantCulture), loginUserType, EscapeSqlText(strUserName), EscapeSqlText(strPassword)));
        }

        public bool DeleteDBPathSetting(string sUserID)
        {
            return ExeNonQuery(string.Format("delete from sysDbPathSetting where SysLoginUserID = '{0}';", EscapeSqlText(sUserID)));
        }
    }
}
