/*
 * Validates member entries against the organization's expected membership, then writes the named
 * members into tabMember. Validation is decided only by names: a member with an empty name counts
 * as not yet created. Saving skips those members, and EscapeSql quotes each value put into the
 * insert statement.
 */
using System;
using System.Linq;
using PelsaVan.FilePath;
using PelsaVan.OrgData;
using ValnoLia.U3.SQLite;
using System.Collections.Generic;

namespace PelsaVan.Business.OrgBusiness
{
    public class MembersBusiness
    {
        /// <summary>
        /// 成员数据检查
        /// </summary>
        /// <param name="members"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        public static bool CheckValidateMembers(Organization org, List<Member> members, ref string strMsg)
        {
            // Counts members whose name is null or empty.
            int noTempNum = 0;
            foreach (Member temp in members)
            {
                if (string.IsNullOrEmpty(temp.Name))
                {
                    noTempNum++;
                }
            }
            // An empty list also lands here, since 0 equals 0, and returns false.
            if (noTempNum == members.Count)
            {
                strMsg = "尚未录入任何人，请录入！";
                return false;
            }
            // Fails when fewer members are named than OrgMembership. Example: OrgMembership 3 with
            // four members, one of them unnamed, gives 3 named, so the check passes.
            if (org.OrgMembership > members.Count - noTempNum)
            {
                strMsg = "尚有" + noTempNum + "人未创建，是否执行下一步设定？";
                return false;
            }
            if (noTempNum != 0)
            {
                return true;
            }
            return true;
        }

        /// <summary>
        /// 保存成员信息
        /// </summary>
        /// <param name="lstMember"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        public static bool SaveData(List<Member> lstMember, ref string strMsg)
        {
            SQLiteDataBase dataBase = null;
            try
            {
                dataBase = new SQLiteDataBase(PathsManagement.DbFileFullPath);
                foreach (Member temp in lstMember)
                {
                    // Each named member is inserted as its own statement, in list order.
                    if (!string.IsNullOrEmpty(temp.Name))
                        dataBase.ExeNonQuery(string.Format("insert into  tabMember(MemberID,MemberName,MemberType) values('{0}','{1}','{2}');", EscapeSql(temp.ID), EscapeSql(temp.Name), EscapeSql(temp.Identity)));
                }
            }
            catch
            {
                // Any exception during opening or inserting returns false with this message.
                strMsg = "数据保存失败，请重新建立！";
                return false;
            } 
            finally 
            {
                if (dataBase != null) 
                {
                    dataBase.Dispose();
                    dataBase.Close();
                }
            } 
            return true;
        }

        /// <summary>
        /// 转义SQL字符串中的单引号
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        private static string EscapeSql(object value)
        {
            // Null becomes an empty string. Otherwise single quotes are doubled, for example a'b
            // becomes a''b, so the value stays inside its quoted SQL literal.
            if (value == null)
            {
                return string.Empty;
            }
            return value.ToString().Replace("'", "''");
        }


    }
}
