/*
 * Provides member-related address and protocol operations on the database at
 * PathsManagement.DbFileFullPath. Each public method opens its own U4PPSDataRepository, and most
 * of them swallow exceptions and report failure as null or false. GetAllMemberProtocols walks from
 * members to their groups, then to each group's channels, and collects the distinct protocol types
 * per member. SaveMemberAddress replaces the whole member address table inside one transaction.
 * The check methods look for address clashes: between members (same protocol type and address) or
 * between member or console addresses and group addresses.
 */
using PelsaVan.FilePath;
using PelsaVan.OrgData;
using PelsaVan.SignalingStandard;
using RenleVik.Properties;
using System;
using System.Collections.Generic;
using System.Linq;
using PelsaVan.DataRepository;
using System.Data;

namespace PelsaVan.Business
{
    public class MemberProtocolIsnBiz : BizBaze, IMemberProtocolIsnBiz
    {
        #region IMemberProtocolIsnBiz 成员
        /// <summary>
        /// 获取所有成员的地址信息
        /// </summary>
        /// <returns></returns>
        public List<MemberAddress> GetAllMemberAddress()
        {
            // Any exception from opening or reading is swallowed, so callers get null on failure
            // and the repository's list otherwise.
            try
            {
                U4PPSDataRepository db = new U4PPSDataRepository(PathsManagement.DbFileFullPath);

                return  db.GetAllMemberAddress();
            }
            catch (Exception)
            {
            }

            return null;

        }

        /// <summary>
        /// 获取所有成员的协议信息
        /// </summary>
        /// <returns></returns>
        public List<MemberProtocols> GetAllMemberProtocols()
        {
            List<MemberProtocols> result = new List<MemberProtocols>();
            try
            {
                U4PPSDataRepository db = new U4PPSDataRepository(PathsManagement.DbFileFullPath);

                string msg = "";
                //获取所有成员的信息
                List<Member> lstMembers = db.GetMemberList();
                // No members at all yields null rather than an empty list, the same as an
                // exception.
                if (lstMembers == null || lstMembers.Count <= 0)
                {
                    return null;
                }

                for (int i = 0; i < lstMembers.Count; i++)
                {
                    Member member = lstMembers[i];

                    //获取该成员下的群组信息
                    List<Group> lstGroups = db.GetGroupListByMemberID(member.ID);
                    // A null group list skips the member, so it gets no MemberProtocols entry. A
                    // member whose groups have no channels still gets an entry, with an empty
                    // protocol list.
                    if (lstGroups == null || lstGroups.Count < 0)
                    {
                        continue;
                    }
                    // The dictionary is new for each member, so the key prefix is always the same
                    // and the protocol number alone decides uniqueness across all of that member's
                    // channels.
                    Dictionary<string, Protocol> protocols = new Dictionary<string, Protocol>();
                    for (int k = 0; k < lstGroups.Count; k++)
                    {
                        Group group = lstGroups[k];
                        //获取该群组下的频道
                        DataTable channelids = db.GetChannelByGroupID(group.GroupID, ref msg);
                        //如果该群组下没有一个频道，是无效群组
                        if (channelids == null || channelids.Rows.Count <= 0)
                            continue;
                        for (int kk = 0; kk < channelids.Rows.Count; kk++)
                        {
                            // Each channel adds up to two protocol types, and -1 is skipped.
                            // Example: channel A has protocols 2 and -1, and channel B has 2 and
                            // 5, so the member's list holds 2 and 5.
                            ChannelAdvInfo channel = db.GetChannelAdvInfo(channelids.Rows[kk]["ChannelID"].ToString(), ref msg);
                            string key1 = member.ID + channel.FirstProtocol.ToString();
                            string key2 = member.ID + channel.SecondProtocol.ToString();
                            if (!protocols.ContainsKey(key1))
                            {
                                Protocol p = new Protocol();
                                p.ProtocolType = channel.FirstProtocol;
                                if (p.ProtocolType != -1)
                                {
                                    protocols.Add(key1, p);
                                }
                            }
                            if (!protocols.ContainsKey(key2))
                            {
                                Protocol p1 = new Protocol();
                                p1.ProtocolType = channel.SecondProtocol;
                                if (p1.ProtocolType != -1)
                                {
                                    protocols.Add(key2, p1);
                                }
                            }

                        }
                    }

                    MemberProtocols mp = new MemberProtocols();
                    mp.Member = member;
                    mp.MemberProtocolList = protocols.Values.ToList();
                    result.Add(mp);
                }

                return result;
            }
            catch
            {
                // An exception anywhere, such as a failed channel lookup, discards the partial
                // results and returns null.
                return null;
            }
        }
        /// <summary>
        /// 保存数据库
        /// </summary>
        /// <param name="lstAllMemberAddress"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        public bool SaveMemberAddress(List<MemberAddress> lstAllMemberAddress, ref string errorMsg)
        {
            // Declared outside the try so the finally block can reach it.
            U4PPSDataRepository db = null;
            try
            {

                //连接数据库
                db = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                //3.2 创建事务
                db.BeginTransaction();
                //4 执行具体的数据库操作

                //4.1先删除原数据库的所有数据
                db.DeleteMemberAddress();

                // An empty list still commits, leaving the table empty. A null list throws, which
                // is caught and returns false.
                foreach (MemberAddress item in lstAllMemberAddress)
                {

                    db.Insert(item);
                }
                //3.3 提交事务
                db.CommitTransaction();
                return true;
            }
            catch (Exception ex)
            {
                // The exception text is handed back through errorMsg.
                errorMsg = ex.Message;
                return false;
            }
            finally
            {
                if (db != null)
                {
                    db = null;
                }
            }

        }
        /// <summary>
        /// 判断成员地址是否存在相同
        /// </summary>
        /// <param name="AllMembers"></param>
        /// <param name="MemberAddressList"></param>
        /// <param name="sameList"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        public bool CheckHasSameAddress(List<Member> AllMembers, List<MemberAddress> MemberAddressList, out List<MemberAddress> sameList, ref string errorMsg)
        {
            // True here means duplicates were found, so the addresses are not acceptable. sameList
            // then holds the clashing entries.
            bool result = false;
            sameList = new List<MemberAddress>();

            //已相同类型和相同地址的方式判断
            sameList = GetSameAddress(AllMembers, MemberAddressList);
            if (sameList.Count > 0)
            {//成员地址有相同的认为不合法

                result = true;
                // The message comes from the localized resource key, not from GetSameAddress.
                errorMsg = LKeyU4.P_18_ExistSameCode;
            }
            return result;
        }

        /// <summary>
        /// 获取重复的地址信息
        /// </summary>
        /// <param name="MemberAddressList"></param>
        /// <returns></returns>
        private List<MemberAddress> GetSameAddress(List<Member> AllMembers, List<MemberAddress> MemberAddressList)
        {
            // Collects every entry that shares both protocol type and a non-null address with at
            // least one other entry belonging to a member in AllMembers. Example: member 1 and
            // member 2 both have TwoTone address "12", so both entries are returned, while a lone
            // FiveSixTone "12" is not.
            List<MemberAddress> result = new List<MemberAddress>();

            //根据成员类型的不同的地址判断
            Dictionary<string, MemberAddress> dict = new Dictionary<string, MemberAddress>();
            for (int i = 0; i < MemberAddressList.Count; i++)
            {
                MemberAddress memberAddress = MemberAddressList[i];
                // CSQ addresses are never checked for duplicates.
                if (memberAddress.Protocoltype == ProtocolType.CSQ)
                    continue;
                // Every entry rescans the whole list, so the work grows with the square of the
                // list length.
                var test = MemberAddressList.Where(m =>
                    AllMembers.Exists(a => a.ID == m.MemberID) &&
                    m.Protocoltype == memberAddress.Protocoltype &&
                    m.Address == memberAddress.Address && m.Address != null);

                List<MemberAddress> listTest = test.ToList();

                // A count of one means the entry only matched itself.
                if (listTest.Count > 1)
                {

                    foreach (var item in test.ToList())
                    {
                        // The same duplicate group is found once for each of its entries. The key
                        // keeps each entry once, and the inner loop stops at the first entry
                        // already recorded.
                        string key = item.MemberID + item.Protocoltype.ToString() + item.Address;
                        if (!dict.ContainsKey(key))
                        {
                            dict.Add(key, item);
                        }
                        else
                        {
                            break;
                        }
                    }
                }
            }

            result = dict.Values.ToList();
            return result;
        }
        #endregion

        #region 获取数据

        /// <summary>
        /// 获取所有的成员
        /// </summary>
        /// <returns></returns>
        public List<Member> GetAllMembers()
        {
            string msg = "";
            try
            {
                // Returns null on any exception, and otherwise whatever the repository returns.
                U4PPSDataRepository db = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return db.GetMemberList();
            }
            catch (Exception)
            {
            }

            return null;
        }

        #endregion

        
        #region 判断地址的合法性

        /// <summary>
        /// 判断成员地址与群组地址是否有重复
        /// </summary>
        /// <param name="memberAddressList">成员地址信息</param>
        /// <param name="groupAddressList">群组地址信息</param>
        /// <param name="sameAddressList">用出现重复的地址信息集合</param>
        /// <returns></returns>
        public bool CheckAddressIfExist(List<MemberAddress> memberAddressList, List<GroupAddress> groupAddressList, out List<string> sameAddressList)
        {
            // Only TwoTone and FiveSixTone addresses are compared; other protocol types never
            // count as a conflict. An address is added once for each member that clashes, so the
            // list can hold repeats. Example: two TwoTone members at "7" with group "7" add "7"
            // twice.
            bool result = false;
            sameAddressList = new List<string>();

            foreach (MemberAddress memberAddress in memberAddressList)
            {
                switch (memberAddress.Protocoltype)
                {
                    case ProtocolType.TwoTone:
                        GroupAddress groupAddress1 = groupAddressList.Find(g => g.Protocoltype == ProtocolType.TwoTone && g.Address == memberAddress.Address);
                        if (groupAddress1 != null)
                        {
                            sameAddressList.Add(memberAddress.Address);
                            result = true;
                        }
                        break;
                    case ProtocolType.FiveSixTone:
                        GroupAddress groupAddress2 = groupAddressList.Find(g => g.Protocoltype == ProtocolType.FiveSixTone && g.Address == memberAddress.Address);
                        if (groupAddress2 != null)
                        {
                            sameAddressList.Add(memberAddress.Address);
                            result = true;
                        }
                        break;
                }
            }

            return result;
        }

        /// <summary>
        /// 判断控台地址与群组地址是否冲突
        /// </summary>
        /// <param name="consoleAddressList">控台地址信息</param>
        /// <param name="groupAddressList">群组地址信息</param>
        /// <param name="sameAddressList">用出现重复的地址信息集合</param>
        /// <returns></returns>
        public bool CheckAddressIfExist(List<ConsoleAddress> consoleAddressList, List<GroupAddress> groupAddressList, out List<string> sameAddressList)
        {
            // Uses the same rules as the member overload, applied to console addresses.
            bool result = false;
            sameAddressList = new List<string>();

            foreach (ConsoleAddress consoleAddress in consoleAddressList)
            {
                switch (consoleAddress.Protocoltype)
                {
                    case ProtocolType.TwoTone:
                        GroupAddress groupAddress1 = groupAddressList.Find(g => g.Protocoltype == ProtocolType.TwoTone && g.Address == consoleAddress.Address);
                        if (groupAddress1 != null)
                        {
                            sameAddressList.Add(consoleAddress.Address);
                            result = true;
                        }
                        break;
                    case ProtocolType.FiveSixTone:
                        GroupAddress groupAddress2 = groupAddressList.Find(g => g.Protocoltype == ProtocolType.FiveSixTone && g.Address == consoleAddress.Address);
                        if (groupAddress2 != null)
                        {
                            sameAddressList.Add(consoleAddress.Address);
                            result = true;
                        }
                        break;
                }
            }


            return result;
        }
        #endregion
    }
}
