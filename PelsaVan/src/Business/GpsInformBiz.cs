/*
 * Business-layer facade over U4PPSDataRepository for GPS inform settings, home and detail screen
 * items, OTA passwords and channels, channels, members, consoles and a range of device settings
 * such as tones, formats, keypad lock, colors and voice storage. Most methods open their own
 * repository on PathsManagement.DbFileFullPath, make one or a few repository calls, and turn
 * exceptions raised inside the try into a sentinel: null for reads and false for saves, sometimes
 * with the exception message copied into a ref error string. Transactional saves call
 * BeginTransaction, then the writes, then CommitTransaction on one repository instance, so the
 * commit is reached only when every earlier call returned normally. Nothing is cached between
 * calls; GetGPSInformData and GetGPSLocationSetting substitute defaults when stored data is
 * missing or unreadable.
 */
using System;
using System.Collections.Generic;
using System.Data;

using PelsaVan.OrgData;
using PelsaVan.FilePath;

namespace PelsaVan.Business
{
    /// <summary>
    /// Declares no fields. Each method that touches data builds a fresh repository from the current
    /// PathsManagement.DbFileFullPath, so no repository or result is kept between calls.
    /// </summary>
    public class GpsInformBiz : BizBaze, IGpsInformBiz
    {
        /// <summary>
        /// 获取首页显示设置数据
        /// </summary>
        /// <returns></returns>
        public HomeScreen GetHomeScreenSetting()
        {
            HomeScreen homeScreen = null;
            // The repository is created inside the try, so a failure to open it and a failure to
            // read both end in null. A caller cannot tell an error apart from a null that the
            // repository itself returned.
            try
            {
                U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                homeScreen = rep.GetHomeScreenSetting();
            }
            catch
            {
                homeScreen = null;
            }
            return homeScreen;
        }

        /// <summary>
        /// 保存首页设置数据
        /// </summary>
        /// <returns></returns>
        public bool SaveHomeScreen(HomeScreen homeScreen, ref string errorMsg)
        {
            // On success true is returned and errorMsg is left as the caller passed it. On failure
            // the exception message is copied into errorMsg and false is returned.
            try
            {
                U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                rep.SaveHomeScreenSetting(homeScreen);

                return true;
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 保存Detail数据
        /// </summary>
        /// <param name="allSelectedDetailScreenItems"></param>
        /// <returns></returns>
        public bool SaveDetailScreenItems(List<DetailScreenItem> allSelectedDetailScreenItems, ref string errorMsg)
        {
            //保存
            try
            {
                // A failure yields only false. The exception is dropped and errorMsg is not
                // assigned here, so the caller has no message to show.
                U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                rep.SaveDetailScreenItems(allSelectedDetailScreenItems);

                return true;
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// 获取所有使用中的Detail项目
        /// </summary>
        /// <returns></returns>
        public List<DetailScreenItem> GetAllUsedDetailScreenItem()
        {
            try
            {
                // The repository's list is returned as is. Null is returned only when an exception
                // is thrown.
                U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return rep.GetAllUsedDetailScreenItem();
            }
            catch (Exception)
            {
                return null;
            }
        }

        /// <summary>
        /// 获取全部GPS通报设定数据
        /// </summary>
        /// <returns></returns>
        public List<GPSInform> GetAllGPSInformList()
        {
            List<GPSInform> entity = new List<GPSInform>();
            return entity;
        }

        /// <summary>
        /// 获取指定ID的GpsInformSetting
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public GPSInform GetGpsInformEntityByID(string ID)
        {
            GPSInform entity = null;
            try
            {
                // ID is handed to the repository without any check. A null or unknown ID yields
                // whatever the repository returns, and any exception yields null.
                U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                entity = rep.GetGPSInformByID(ID);
            }
            catch
            {
                return null;
            }
            return entity;
        }

        /// <summary>
        /// 获取GpsInformSetting
        /// </summary>
        /// <returns></returns>
        public GPSInform GetGpsInform()
        {
            GPSInform entity = null;
            try
            {
                // Same shape as GetGpsInformEntityByID, but with no key: the repository decides
                // which single record is returned.
                U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                entity = rep.GetGpsInform();
            }
            catch
            {
                return null;
            }
            return entity;
        }

        /// <summary>
        /// 获得通道基础数据
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllChannel()
        {
            U4PPSDataRepository repDb = null;
            string strErrorMsg = null;
            try
            {
                //接続
                repDb = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // The repository writes any error text into the local strErrorMsg, which is then
                // discarded. The caller sees only the table, or null when an exception escapes.
                return repDb.GetChannelTable(ref strErrorMsg);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获得通道密码
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllMemberOTAPwd()
        {
            U4PPSDataRepository repDb = null;
            try
            {
                //接続
                repDb = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Null means the read threw. An empty table from the repository is passed through
                // unchanged.
                return repDb.GetAllMemberOTAPwd();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获得通道密码
        /// </summary>
        /// <returns></returns>
        public OTAPwd GetOtaPwd()
        {
            OTAPwd otaPwd = null;
            
            try
            {
                //接続
                U4PPSDataRepository repDb = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // The repository result is passed straight through. Only an exception produces
                // null.
                otaPwd = repDb.GetOtaPwd();
            }
            catch
            {
                return null;
            }

            return otaPwd;
        }

        /// <summary>
        /// 获得OTA频道设置
        /// </summary>
        /// <returns></returns>
        public OTAChannel GetOtaChannel()
        {
            OTAChannel otaChannel = null;
            
            try
            {
                //接続
                U4PPSDataRepository repDb = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // The repository result is passed straight through. Only an exception produces
                // null.
                otaChannel = repDb.GetOtaChannel();
            }
            catch
            {
                return null;
            }

            return otaChannel;
        }

        /// <summary>
        /// 获取数据显示格式设定
        /// </summary>
        /// <returns></returns>
        public DisplayFormatSetting GetDisplayFormatSetting()
        {
            DisplayFormatSetting entity = null;
            try
            {
                U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Null covers both a failed read and a null returned by the repository.
                entity = rep.GetDisplayFormatSetting();
            }
            catch
            {
                return null;
            }
            return entity;
        }

        /// <summary>
        /// 取得频道
        /// </summary>
        /// <param name="strChannelId">频道id</param>
        /// <param name="errorMsg">出错消息</param>
        /// <returns>频道</returns>
        public Channel GetChannleBasicInfo(string strChannelId, ref string errorMsg)
        {
            U4PPSDataRepository repDb = null;
            string strErrorMsg = null;
            try
            {
                //接続
                repDb = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // The repository's error text goes into a local variable, not into the caller's
                // errorMsg, which this method never assigns. The caller learns of a failure only
                // through a null result.
                return repDb.GetChannelBasicInfo(strChannelId, ref strErrorMsg);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 保存GPS通报设定
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Save(GPSInform entity, ref string errorMsg)
        {
            // errorMsg is cleared first, so after a successful call it is empty rather than still
            // holding an older message.
            errorMsg = "";
            U4PPSDataRepository rep = null;
            try
            {
                rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Begin and commit wrap the single Save on the same repository instance. If Save
                // throws, CommitTransaction is skipped and control moves to the catch.
                rep.BeginTransaction();
                rep.Save(entity);
                rep.CommitTransaction();

                return true;
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                return false;
            }
            finally
            {
                if (rep != null)
                    rep = null;
            }
        }

        /// <summary>
        /// 取得成员信息
        /// </summary>
        /// <param name="strId">成员id</param>
        /// <returns>成员信息</returns>
        public Member GetMemberById(string strId)
        {
            U4PPSDataRepository repDb = null;
            try
            {
                //接続
                repDb = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // A member lookup by ID. Null means the lookup threw, or that the repository
                // returned nothing.
                return repDb.GetMemberByID(strId);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 取得终端信息
        /// </summary>
        /// <param name="strId">终端id</param>
        /// <returns>终端信息</returns>
        public ConsoleSettingParam GetConsoleById(string strId)
        {
            U4PPSDataRepository repDb = null;
            try
            {
                //接続
                repDb = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // A console lookup by ID. It has the same null rules as GetMemberById.
                return repDb.GetConsoleByID(strId);
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// 删除指定ID的GpsInformSetting
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public bool DeleteGPSInformByID(string ID, ref string errorMsg)
        {
            // errorMsg is reset up front. True is returned only after the try completes, which
            // means CommitTransaction ran.
            errorMsg = "";
            try
            {
                U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                rep.BeginTransaction();
                // The delete runs inside the transaction. A throw here skips the commit and
                // returns false with the exception message.
                rep.DeleteGPSInform(ID);
                rep.CommitTransaction();
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取指定频道下面的领队成员
        /// </summary>
        /// <param name="ChID"></param>
        /// <returns></returns>
        public List<Member> GetAllLeaderMembersByChID (string ChID)
        {
            // Returns the leader members who belong to at least one group of the given channel.
            // The result is an empty list when none match, and null when any step throws.
            List<Member> entity = new List<Member>();
            string strErrorMsg = null;
            try
            {
                IChannelBiz channelBiz = new ChannelBiz();
                // The channel's groups come from ChannelBiz, not from this repository. They form
                // the set that a leader's groups are compared against.
                List<Group> listGroup = channelBiz.GetGroupsByChannelID(ChID).lstGroup;
                U4PPSDataRepository repDb = null;
                //接続
                repDb = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Every member is loaded and filtered in memory. Each leader not yet collected
                // costs one more GetGroupListByMemberID query.
                List<Member> listMemberAll = repDb.GetMemberList();

                foreach (Member m in listMemberAll)
                {
                    //领队
                    if (m.Identity == type_Identity.Leader)
                    {
                        // A member whose ID is already collected is skipped, so a duplicated ID in
                        // the member list is added only once.
                        if (!entity.Exists(f => f.ID == m.ID))
                        {
                            bool bExit = false;
                            //领队成员
                            List<Group> listLeaderMemberGroup = repDb.GetGroupListByMemberID(m.ID);
                            foreach (Group g in listLeaderMemberGroup)
                            {
                                // Example: the channel has groups G1 and G2. Leader M1 belongs to
                                // G3 and G2, so G2 matches, bExit becomes true and M1 is added.
                                // Leader M2 belongs only to G3, so nothing matches and M2 is left
                                // out. Non-leaders never reach this check.
                                if (listGroup.Exists(x => x.GroupID == g.GroupID))
                                {
                                    //在选中频道下面找到了这个属于领队的组
                                    bExit = true;
                                    break;
                                }
                            }
                            if (bExit)
                            {
                                //找到了
                                entity.Add(m);
                            }
                        }
                    }
                }
            }
            catch
            {
                // An exception from ChannelBiz or from the repository discards the partial list
                // and returns null.
                return null;
            }

            return entity;
        }

        /// <summary>
        /// 取得所有终端信息
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllConsole()
        {
            string strErrorMsg = null;
            U4PPSDataRepository repDb = null;
            try
            {
                //接続
                repDb = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // As in GetAllChannel, the repository's error text goes into a local and is not
                // returned. Null signals an exception.
                return repDb.GetAllConsoleInfo(ref strErrorMsg);
            }
            catch
            {
                return null;
            }
            finally
            {
                if (repDb != null) repDb = null;
            }
        }

        /// <summary>
        /// 取得所有终端，返回List
        /// </summary>
        /// <returns></returns>
        public List<ConsoleSettingParam> GetAllConsoleList(ref string errorMsg)
        {
            U4PPSDataRepository repDb = null;
            try
            {
                repDb = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // A failure returns null. The errorMsg parameter is not assigned on either path.
                return repDb.GetAllConsoleList();
            }
            catch
            {
                return null;
            }
            finally
            { 
                if (repDb != null) repDb = null;
            }
        }

        /// <summary>
        /// 取得终端组信息
        /// </summary>
        /// <param name="strId">终端组id</param>
        /// <returns>终端组信息</returns>
        public ChannelGroups GetChannelGroup(string strId,ref string errorMsg)
        {
            U4PPSDataRepository repDb = null;
            try
            {
                //接続
                repDb = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Unlike most readers here, the caller's errorMsg is passed straight to the
                // repository, so any text the repository writes reaches the caller. The boolean
                // argument is always true.
                return repDb.GetChannelGroup(strId, ref errorMsg, true);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 根据id获取组成员组信息
        /// </summary>
        /// <param name="strId"></param>
        /// <returns></returns>
        public Group GetGroupByID(string strId)
        {
            U4PPSDataRepository repDb = null;
            try
            {
                //接続
                repDb = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // A group lookup by ID. Null means the lookup threw, or that the repository
                // returned nothing.
                return repDb.GetGroupByID(strId);
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// 保存OTAPwd
        /// </summary>
        /// <param name="otaEntity"></param>
        /// <returns></returns>
        public bool Save(OTAPwd otaEntity, ref string errorMsg)
        {
            // Writes through rep.Update, the same repository call as Update(OTAPwd) below. The
            // difference is that this overload clears errorMsg before starting.
            errorMsg = "";
            U4PPSDataRepository rep = null;
            try
            {
                rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                rep.BeginTransaction();
                rep.Update(otaEntity);
                rep.CommitTransaction();
                
                return true;
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                return false;
            }
            finally
            {
                if (rep != null)
                    rep = null;
            }
        }

        /// <summary>
        /// 保存应急遥控
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Save(RemoteMonitor entity, ref string errorMsg)
        {
            errorMsg = "";
            U4PPSDataRepository rep = null;
            try
            {
                rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                rep.BeginTransaction();

                // A RemoteMonitor is written with Update inside the transaction. The commit is
                // reached only if Update returns normally.
                rep.Update(entity);

                rep.CommitTransaction();

                return true;
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                return false;
            }
            finally
            {
                if (rep != null)
                    rep = null;
            }
        }

        /// <summary>
        /// 保存OTAChannel
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Save(OTAChannel entity, ref string errorMsg)
        {
            errorMsg = "";
            U4PPSDataRepository rep = null;
            try
            {
                rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                rep.BeginTransaction();
                // An OTAChannel is written with Update inside the transaction. errorMsg was
                // cleared above, so success leaves it empty.
                rep.Update(entity);
                rep.CommitTransaction();

                return true;
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                return false;
            }
            finally
            {
                if (rep != null)
                    rep = null;
            }
        }

        /// <summary>
        /// 保存DisplayFormatSetting
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Save(DisplayFormatSetting entity ,ref string errorMsg)
        {
            // errorMsg is not reset in this overload. On success the caller's earlier text
            // survives, and it is overwritten only when an exception occurs.
            U4PPSDataRepository rep = null;
            try
            {
                rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                rep.BeginTransaction();
                rep.Save(entity);
                rep.CommitTransaction();

                return true;
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                return false;
            }
            finally
            {
                if (rep != null)
                    rep = null;
            }
        }

        /// <summary>
        /// 保存TextMessage消息
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool Save(TextMessage entity, ref string errorMsg)
        {
            // Like the DisplayFormatSetting overload, errorMsg is written only on failure, and the
            // save runs inside a transaction.
            U4PPSDataRepository rep = null;
            try
            {
                rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                rep.BeginTransaction();
                rep.Save(entity);
                rep.CommitTransaction();

                return true;
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                return false;
            }
            finally
            {
                if (rep != null)
                    rep = null;
            }
        }

        /// <summary>
        /// 取得全部领队成员或频道信息
        /// </summary>
        /// <returns>全部领队成员或频道信息</returns>
        public DataTable GetAllLeaderMemberAndChannel() 
        {
            U4PPSDataRepository repDb = null;
            try
            {
                //接続
                repDb = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // The combined leader and channel table is returned unchanged. Null means the read
                // threw.
                return repDb.GetAllLeaderMemberAndChannel();
            }
            catch
            {
                return null;
            }
            finally
            {
                if (repDb != null) repDb = null;
            }
        }

        /// <summary>
        /// 保存MemberOTAPwd
        /// </summary>
        /// <param name="memberotaEntity"></param>
        /// <returns></returns>
        public bool Update(MemberOTAPwd memberotaEntity, ref string errMsg)
        {
            // errMsg is written only when an exception occurs. A successful call leaves the
            // caller's value untouched.
            U4PPSDataRepository rep = null;

            try
            {
                rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                rep.BeginTransaction();
                rep.Update(memberotaEntity);
                rep.CommitTransaction();
                
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
            finally
            {
                if (rep != null)
                    rep = null;
            }
        }

        /// <summary>
        /// 保存OTAPwd
        /// </summary>
        /// <param name="otaEntity"></param>
        /// <returns></returns>
        public bool Update(OTAPwd otaEntity, ref string errMsg)
        {
            // This runs the same repository Update as Save(OTAPwd), but it does not clear errMsg
            // first.
            U4PPSDataRepository rep = null;

            try
            {
                rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                rep.BeginTransaction();
                rep.Update(otaEntity);
                rep.CommitTransaction();

                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
            finally
            {
                if (rep != null)
                    rep = null;
            }
        }

        /// <summary>
        /// 获取密码  根据成员ID
        /// </summary>
        /// <param name="strMemberId"></param>
        /// <returns></returns>
        public string GetPasswordByMemberID(string strMemberId)
        {
            U4PPSDataRepository repDb = null;
            try
            {
                //接続
                repDb = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Whatever the repository returns for the member, including for an unknown ID, is
                // passed through. Null is also returned when the read throws.
                return repDb.GetPasswordByMemberID(strMemberId);
            }
            catch
            {
                return null;
            }
            finally
            {
                if (repDb != null) repDb = null;
            }
        }

        /// <summary>
        /// 获取全部GPS通报设定数据
        /// 如不存在，则初始化默认数据
        /// </summary>
        /// <param name="entityGPSInformSetting"></param>
        /// <param name="listGPSInformTargets"></param>
        public void GetGPSInformData(out GPSInformSetting entityGPSInformSetting, out DataTable listGPSInformTargets)
        {
            // The repository is built outside both try blocks, so a failure to construct it
            // reaches the caller instead of producing defaults.
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);

            //GPS通报数据
            try
            {
                // A null setting is treated the same as a failed read, and the default from
                // GetDefaultGPSInformSetting is used instead.
                entityGPSInformSetting = rep.GetGPSInformSetting();
                if (entityGPSInformSetting == null)
                {
                    entityGPSInformSetting = GetDefaultGPSInformSetting();
                }
            }
            catch
            {
                entityGPSInformSetting = GetDefaultGPSInformSetting();
            }

            //GPS通报接收者
            try
            {
                // This is a separate try, so a failure while reading the setting above does not
                // stop the target list from being read.
                listGPSInformTargets = rep.GetGPSInformTarget();
                // A null table and a table with zero rows both count as missing. They are replaced
                // by the empty four-column default, so the out table is never null.
                if (listGPSInformTargets == null || listGPSInformTargets.Rows.Count <= 0)
                {
                    listGPSInformTargets = GetDefaultGPSInformTarget();
                }
            }
            catch
            {
                listGPSInformTargets = GetDefaultGPSInformTarget();
            }
        }

        /// <summary>
        /// 保存位置显示设置数据
        /// </summary>
        /// <param name="gpsLocationDisplaySetting"></param>
        /// <param name="listWhiteList"></param>
        /// <returns></returns>
        public bool SaveGPSLocationDisplaySetting(GPSLocationDisplaySetting gpsLocationDisplaySetting, List<GPSLocationDisplayWhiteList> listWhiteList)
        {
            // The repository is constructed outside the try, so a constructor failure propagates
            // instead of returning false.
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                rep.BeginTransaction();
                // The stored setting is deleted before anything is inserted. The outcome is
                // exactly what was passed in, and a null setting leaves the setting removed.
                rep.DeleteGPSLocationDisplaySetting();
                if (gpsLocationDisplaySetting != null)
                {
                    rep.InsertGPSLocationDisplaySetting(gpsLocationDisplaySetting);
                }

                // Each whitelist entry is inserted as given, one row per list element. A null or
                // empty list inserts no whitelist rows.
                if (listWhiteList != null && listWhiteList.Count > 0)
                {
                    foreach (GPSLocationDisplayWhiteList entity in listWhiteList)
                    {
                        rep.InsertGPSLocationDisplayWhiteList(entity);
                    }
                }
                // The commit comes after all inserts, so a failure in any insert skips it and
                // returns false with no message.
                rep.CommitTransaction();
                
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取位置显示数据
        /// 如不存在，则初始化默认数据
        /// </summary>
        /// <param name="gpsLocationDisplaySetting"></param>
        /// <param name="listWhiteList"></param>
        public void GetGPSLocationSetting(out GPSLocationDisplaySetting gpsLocationDisplaySetting, out List<GPSLocationDisplayWhiteList> listWhiteList)
        {
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);

            //GPS数据显示
            try
            {
                // A null setting from the repository is replaced by a new, unpopulated
                // GPSLocationDisplaySetting, so the out value is non-null after this block.
                gpsLocationDisplaySetting = rep.GPSLocationDisplaySetting();
                if (gpsLocationDisplaySetting == null)
                {
                    gpsLocationDisplaySetting = new GPSLocationDisplaySetting();
                }
            }
            catch
            {
                gpsLocationDisplaySetting = new GPSLocationDisplaySetting();
            }

            //位置显示白名单
            try
            {
                // Unlike the setting above, a null whitelist from the repository is passed through
                // unchanged. Only an exception is replaced by an empty list.
                listWhiteList = rep.GetGPSLocationDisplayWhiteList();
            }
            catch
            {
                listWhiteList = new List<GPSLocationDisplayWhiteList>();
            }
        }

        /// <summary>
        /// 获取默认的GPS通报设定数据
        /// </summary>
        /// <returns></returns>
        private GPSInformSetting GetDefaultGPSInformSetting()
        {
            // IntervalForInform starts at 60 and listAllFlag at 0. GetGPSInformData hands out
            // these values when nothing is stored or the read fails.
            GPSInformSetting entityGPSInformSetting = new GPSInformSetting();
            entityGPSInformSetting.IntervalForInform = 60;
            entityGPSInformSetting.listAllFlag = 0;
            return entityGPSInformSetting;
        }

        /// <summary>
        /// 获取默认的GPS通报接收者
        /// </summary>
        /// <returns></returns>
        private DataTable GetDefaultGPSInformTarget()
        {
            const string CHANNEL_ID = "ChannelID";
            const string CONTACT_TYPE = "ContactType";
            const string CONTACT_ID = "ContactID";
            const string ON_OFF = "OnOff";
            // The collection initializer calls DataColumnCollection.Add(string) for each name. The
            // result is four string-typed columns (ChannelID, ContactType, ContactID, OnOff) and
            // no rows.
            DataTable listGPSInformTargets = new DataTable()
            {
                Columns =
                {
                     CHANNEL_ID,
                     CONTACT_TYPE,
                     CONTACT_ID,
                     ON_OFF,
                }
            };            
            return listGPSInformTargets;
        }

        /// <summary>
        /// 保存GPS通报设置
        /// 先删除，再insert数据
        /// </summary>
        /// <param name="entityGPSInformSetting"></param>
        /// <returns></returns>
        public bool Save(GPSInformSetting entityGPSInformSetting)
        {
            // The repository is constructed before the try, so only failures in the transaction
            // turn into false.
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                rep.BeginTransaction();
                // The save is a delete followed by an insert. Passing null therefore clears the
                // stored GPS inform setting and inserts nothing.
                rep.DeleteGPSInformSetting();
                if (entityGPSInformSetting != null)
                {
                    rep.Insert(entityGPSInformSetting);
                }
                rep.CommitTransaction();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获得境外报警设置数据
        /// </summary>
        /// <returns></returns>
        public bool GetOutRangeSetting(out RangeAlertSetting rangeAlertSetting)
        {
            // The out value is set to a new instance before the read. On failure the caller still
            // holds a non-null object together with false; on success it is replaced by whatever
            // the repository returns.
            rangeAlertSetting = new RangeAlertSetting();
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                rangeAlertSetting = rep.GetOutRangeSetting();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 保存境外报警设置
        /// </summary>
        /// <returns></returns>
        public bool SaveOutRangeSetting(RangeAlertSetting entity)
        {
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                // Success means only that no exception was thrown, because the repository call's
                // result is not checked here.
                rep.SaveOutRangeSetting(entity);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 获得数值单位格式
        /// </summary>
        /// <param name="uiNumberFormat"></param>
        /// <returns></returns>
        public bool GetUINumberFormat(out UINumberFormat uiNumberFormat)
        {
            // Uses the same pattern as GetOutRangeSetting: a fresh default on failure, with false
            // as the signal.
            uiNumberFormat = new UINumberFormat();

            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                uiNumberFormat = rep.GetUINumberFormat();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 保存数值单位格式
        /// </summary>
        /// <param name="uiNumberFormat"></param>
        /// <returns></returns>
        public bool SaveUINumberFormat(UINumberFormat uiNumberFormat)
        {
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                // True is returned whenever the repository call completes without throwing.
                rep.SaveUINumberFormat(uiNumberFormat);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 获得日期时间格式
        /// </summary>
        /// <param name="dateTimeFormat"></param>
        /// <returns></returns>
        public bool GetDateTimeFormat(out DateTimeFormat dateTimeFormat)
        {
            // Uses the same pattern as GetOutRangeSetting: a fresh default on failure, with false
            // as the signal.
            dateTimeFormat = new DateTimeFormat();

            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                dateTimeFormat = rep.GetDateTimeFormat();
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 保存日期时间格式
        /// </summary>
        /// <param name="dateTimeFormat"></param>
        /// <returns></returns>
        public bool SaveDateTimeFormat(DateTimeFormat dateTimeFormat)
        {
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                // True is returned whenever the repository call completes without throwing.
                rep.SaveDateTimeFormat(dateTimeFormat);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 获取响铃设置
        /// </summary>
        /// <returns></returns>
        public RingModeSetting GetRingModeSetting()
        {
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                // The repository result is passed through. Null also stands for a failed read.
                return rep.GetRingModeSetting();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 保存响铃设置
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool SaveRingModeSetting(RingModeSetting entity)
        {
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                // The repository's own boolean is returned, so false may mean either that the
                // repository reported failure or that an exception was caught.
                return rep.SaveRingModeSetting(entity);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 获取提醒报警设置
        /// </summary>
        /// <returns></returns>
        public ReminderAlertSetting GetReminderAlertSetting()
        {
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                // The repository result is passed through. Null also stands for a failed read.
                return rep.GetReminderAlertSetting();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 保存提醒报警设置
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool SaveReminderAlertSetting(ReminderAlertSetting entity)
        {
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                // The repository's boolean is returned as is. An exception also maps to false.
                return rep.SaveReminderAlertSetting(entity);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 保存Voice Memo设置
        /// </summary>
        /// <param name="voiceMemoSetting"></param>
        /// <returns></returns>
        public bool SaveVoiceMemoSetting(VoiceMemoSetting voiceMemoSetting, ref string errorMsg)
        {
            //保存
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                // The repository's boolean is returned. errorMsg is not assigned on either path,
                // so a false result carries no message.
                return rep.SaveVoiceMemoSetting(voiceMemoSetting);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 获取占线状态短音信息
        /// </summary>
        /// <returns></returns>
        public DutyStatusSetting GetDutyStatusSetting()
        {
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                // The repository result is passed through. Null also stands for a failed read.
                return rep.GetDutyStatusSetting();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 保存占线状态短音
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool SaveDutyStatusSetting(DutyStatusSetting entity)
        {
            // A null entity is rejected before any repository is created, and the result is the
            // same false as a failed save.
            if (entity == null)
                return false;
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                // Success here means the repository call did not throw, because its result is not
                // examined.
                rep.SaveDutyStatusSetting(entity);
                return true;
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 获取功能报警短音信息
        /// </summary>
        /// <returns></returns>
        public FunctionAlertTone GetFunctionAlertTone()
        {
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                return rep.GetFunctionAlertTone();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 保存功能报警短音
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool SaveFunctionAlertTone(FunctionAlertTone entity)
        {

            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                // The repository's boolean is returned as is. An exception also maps to false.
                return rep.SaveFunctionAlertTone(entity);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 获取语音存储设置
        /// </summary>
        /// <returns></returns>
        public VoiceStorageSetting GetVoiceStorageSetting()
        {
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                // The repository result is passed through. Null also stands for a failed read.
                return rep.GetVoiceStorageSetting();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 保存语音存储设置
        /// </summary>
        /// <param name="voiceStorageSetting"></param>
        /// <returns></returns>
        public bool SaveVoiceStorageSetting(VoiceStorageSetting voiceStorageSetting)
        {
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                // The repository's boolean is returned as is. An exception also maps to false.
                return rep.SaveVoiceStorageSetting(voiceStorageSetting);
            }
            catch
           {
                return false;
            }
        }

        /// <summary>
        /// 获得键盘锁自动设置
        /// </summary>
        /// <returns></returns>
        public KeypadLock GetKeypadLock()
        {
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                // The repository result is passed through. Null also stands for a failed read.
                return rep.GetKeypadLock();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 保存键盘锁自动设置
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool SaveKeypadLock(KeypadLock entity, ref string errorMsg)
        {
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                // True means the repository call did not throw. On an exception its message goes
                // into errorMsg.
                rep.SaveKeypadLock(entity);
                return true;
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 获得接收背景颜色
        /// </summary>
        /// <returns></returns>
        public RecvBackgroundColor GetRecvBackgroundColor()
        {
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                // The repository result is passed through. Null also stands for a failed read.
                return rep.GetRecvBackgroundColor();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 保存接收背景颜色
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool SaveRecvBackgroundColor(RecvBackgroundColor entity, ref string errorMsg)
        {
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                // True means the repository call did not throw. On an exception its message goes
                // into errorMsg.
                rep.SaveRecvBackgroundColor(entity);
                return true;
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                return false;
            }
        }

        /// <summary>
        /// 获得Ptt,hook,数字通话时间
        /// </summary>
        /// <returns></returns>
        public SpecialKeyActionTime GetPlayKeySetting()
        {
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                // The repository result is passed through. Null also stands for a failed read.
                return rep.GetPlayKeySetting();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 保存Ptt,hook,数字通话时间
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool SavePlayKeySetting(SpecialKeyActionTime entity, ref string errorMsg)
        {
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                // True means the repository call did not throw. On an exception its message goes
                // into errorMsg.
                rep.SavePlayKeySetting(entity);
                return true;
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                return false;
            }
        }

    }
}
