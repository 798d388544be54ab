/*
 * Exposes zone-editing operations as thin calls onto U4PPSDataRepository. Every method opens its
 * own repository on PathsManagement.DbFileFullPath, so no connection or state is shared between
 * calls. Read methods mostly pass lookups through and turn any exception into null. DeleteZone and
 * SaveZoneData wrap six per-zone deletes in one BeginTransaction/CommitTransaction pair, and
 * SaveZoneData also inserts the zone, its receiving modes and their per-knob detail records in
 * that transaction. CheckZoneData tests the same lists for the detail records the save depends on,
 * since SaveZoneData drops any receiving mode that has none.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using PelsaVan.ZoneData;
using PelsaVan.OrgData;
using PelsaVan.FilePath;
using System.Data;

namespace PelsaVan.Business
{
    /// <summary>
    /// Derives from BizBaze and implements IZoneBiz. It declares no fields, so an instance carries
    /// nothing from one call to the next.
    /// </summary>
    public class ZoneBiz : BizBaze, IZoneBiz
   {

       #region  // //Public Methods

        /// <summary>
        /// 获取所有组信息
        /// </summary>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        public List<Group> GetAllGroup(ref string errorMsg)
        {
            U4PPSDataRepository reposity = null;
            try
            {
                // errorMsg is not handed to GetAllGroupEntity, so a failure shows up only as the
                // null returned from the catch.
                reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return reposity.GetAllGroupEntity();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 查询Zone by Zone编号
        /// </summary>
        /// <param name="stId"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        public Zone GetZoneById(string stId, ref string errorMsg)
        {
            U4PPSDataRepository reposity = null;
            try
            {
                reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // A message the repository writes into errorMsg reaches the caller by ref. An
                // exception instead yields null and leaves errorMsg as the repository left it.
                return reposity.GetZone(stId, ref errorMsg);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Returns the repository's group table for a channel, or null if opening the repository or
        /// running the query throws.
        /// </summary>
        public DataTable GetGroupByChannelID(string channelID)
        {
            U4PPSDataRepository reposity = null;
            try
            {
                // The repository's error text lands in this local and is not passed back, so
                // callers see only the table or null.
                string errorMsg = "";
                reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return reposity.GetGroupByChannelID(channelID,ref errorMsg);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Passes strId and errorMsg straight to GetChannelBasicInfo. Returns null when that call
        /// or the repository constructor throws.
        /// </summary>
        public Channel GetChannleBasicInfo(string strId,ref string errorMsg)
        {
            U4PPSDataRepository reposity = null;
            try
            {
                reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return reposity.GetChannelBasicInfo(strId,ref errorMsg);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获得多频道扫描信道列表
        /// </summary>
        /// <param name="multichannelscan"></param>
        /// <returns></returns>
        public List<Channel> GetMultiChLst(MultiChannelScan multichannelscan)
        {

            U4PPSDataRepository reposity = null;
            Channel channel = null;
            string errorMsg = null;
            List<Channel> inChannelLst = new List<Channel>();
            try
            {
                reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return inChannelLst;
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                if (reposity != null)
                    reposity = null;
            }
        }

        /// <summary>
        /// 获取单频道信道List
        /// </summary>
        /// <param name="strTransmitModeId">发射型式编号</param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        public List<Channel> GetSingleChannelList(string strTransmitModeId, ref string errorMsg)
        {

            U4PPSDataRepository reposity = null;
            try
            {
                reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Exceptions give null, and errorMsg keeps whatever the repository set before
                // failing.
                return reposity.GetSingleChannelList(strTransmitModeId, ref errorMsg);
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                if (reposity != null)
                    reposity = null;
            }
        }

        /// <summary>
        /// 根据发射ID取得具有该发射方式的信道列表
        /// </summary>
        /// <param name="strTransmitModeId"></param>
        /// <returns></returns>
        public DataTable GetChannelListByTransmitModeID(string strTransmitModeId)
        {
            U4PPSDataRepository reposity = null;

            try
            {
                reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // This lookup takes no error string, unlike GetSingleChannelList, so a failure is
                // visible only as null.
                return reposity.GetChannelListByTransmitModeID(strTransmitModeId);
            }
            catch (Exception)
            {
                return null;
            }
            finally
            {
                if (reposity != null)
                    reposity = null;
            }
        }

        /// <summary>
        /// 获取所有 非 Trunking 发射方式的 信道.
        /// </summary>
        /// <returns>
        /// 如果 指定 IntResultType 为 1, 则返回 DataTable 类型
        /// 如果 指定 IntResultType 为 2, 则返回 List〈Channel〉 类型
        ///</returns>
        public Object GetAllChannelByTransmitModeType(int intResultType)
        {
            U4PPSDataRepository reposity = null;
            string errorMsg = null;
            // Starts as a bare Object, so a type code other than 1 or 2 returns this empty Object
            // rather than null. For example, intResultType 3 runs neither branch and returns it.
            Object messageResult = new Object();
            try
            {
                reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);

                if (intResultType == 1)
                {
                    // Type 1 works on the repository's channel DataTable. Clone copies only the
                    // schema, so the result table starts empty with the same columns.
                    DataTable dtChannelTable = reposity.GetChannelTable(ref errorMsg);
                    DataTable dtResultChannelTable = dtChannelTable.Clone();

                    foreach (DataRow dr in dtChannelTable.Rows)
                    {
                        DataRow row = dtResultChannelTable.NewRow();
                        // Each row costs one GetTransmitMode lookup. A row whose mode comes back
                        // null is left out along with Trunking rows, so only channels with a
                        // found, non-Trunking mode survive.
                        TransmitMode  tranMode = reposity.GetTransmitMode(dr["TransmitModeID"].ToString(),ref errorMsg);
                        if (tranMode != null)
                        {
                            if (tranMode.TransmitModeType != TransmitModeType.Trunking)
                            {
                                // Copying ItemArray into a row created by the result table avoids
                                // adding dr itself, which still belongs to dtChannelTable and
                                // could not be added to a second table.
                                row.ItemArray = dr.ItemArray;
                                dtResultChannelTable.Rows.Add(row);
                            }
                        }
                    }
                    messageResult = dtResultChannelTable;
                }

                // Type 2 applies the same filter to Channel objects. The kept items are the same
                // instances the repository returned, not copies.
                if (intResultType == 2)
                {
                    List<Channel> ListChannels = reposity.GetChannelLst(ref errorMsg);
                    List<Channel> ListToResultChannels = new List<Channel>();
                    foreach (Channel channelItem in ListChannels)
                    {
                        TransmitMode tranMode = reposity.GetTransmitMode(channelItem.TransmitModeID, ref errorMsg);
                        if (tranMode != null)
                        {
                            if (tranMode.TransmitModeType != TransmitModeType.Trunking)
                                ListToResultChannels.Add(channelItem);
                        }
                    }
                    messageResult =  ListToResultChannels;
                }
                return messageResult;
            }
            catch
            {
                // A null table or list from the repository would throw on Clone or foreach and
                // also end here as null.
                return null;
            }
            finally
            {
                if (reposity != null)
                    reposity = null;
            }
        }

        /// <summary>
        /// 删除区域
        /// </summary>
        /// <param name="strZoneId">区域Id</param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        public bool DeleteZone(string strZoneId,ref string errorMsg)
        {
            U4PPSDataRepository reposity = null;

            try
            {
                reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // All six deletes key on the zone id and run in one transaction. The same six
                // deletes open SaveZoneData, so the two methods clear the same tables.
                reposity.BeginTransaction();
                reposity.DeleteZoneInfoByID(strZoneId);
                reposity.DeleteReceivingModeInfoByZoneID(strZoneId);
                reposity.DeleteSingleChannelInfoByID(strZoneId);
                reposity.DeleteMultiChannelScanInfoByZoneID(strZoneId);
                reposity.DeleteAllBandScanInfoByID(strZoneId);
                reposity.DeleteP25TKnobGroupInfoByID(strZoneId);
                // If any delete throws, CommitTransaction is not reached and false is returned.
                // True means the commit call completed.
                reposity.CommitTransaction();
                return true;
            }
            catch (Exception )
            {
                return false;
            }
            finally
            {
                if (reposity != null)
                    reposity = null;
            }
        }
        
        /// <summary>
        /// 保存区域数据
        /// </summary>
        /// <param name="zone"></param>
        /// <param name="recevingModeList"></param>
        /// <param name="singleChannelList"></param>
        /// <param name="allBandScanList"></param>
        /// <param name="multiChannelScanList"></param>
        /// <returns></returns>
        public bool SaveZoneData(Zone zone, List<ReceivingMode> recevingModeList,List<SingleChannel> singleChannelList,
            List<AllBandScan> allBandScanList,List<MultiChannelScan> multiChannelScanList,List<P25TKnobGroup> p25TKnobGroupList)
        {
            U4PPSDataRepository reposity = null;

            try
            {
                reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Everything stored for zone.ID in the six tables is removed and then rewritten
                // inside one transaction, so a save replaces the stored zone as a whole.
                reposity.BeginTransaction();
                //先删一遍数据,因为需要更新的操作不是全都有,就没有列出来
                reposity.DeleteZoneInfoByID(zone.ID);
                reposity.DeleteReceivingModeInfoByZoneID(zone.ID);
                reposity.DeleteSingleChannelInfoByID(zone.ID);
                reposity.DeleteMultiChannelScanInfoByZoneID(zone.ID);
                reposity.DeleteAllBandScanInfoByID(zone.ID);
                reposity.DeleteP25TKnobGroupInfoByID(zone.ID);
                // The zone row is written before any of its child rows.
                reposity.Insert(zone);
                foreach (ReceivingMode r in recevingModeList)
                {
                    // Entries whose ZoneID differs from zone.ID are ignored entirely and are not
                    // written anywhere.
                    if (r.ZoneID != zone.ID)
                        continue;

                    // CurrentMode is overwritten from SupportedMode on every save, so any value
                    // the caller set is not kept.
                    r.CurrentMode = (int)r.SupportedMode;//默认的当前使用模式        

                    bool bSearchFlag = false;
                    SingleChannel singleChannel = null;
                    MultiChannelScan multiChannelScan = null;
                    AllBandScan allBandScan = null;
                    P25TKnobGroup p25TKnobGroup = null;
                    // Each supported mode picks its detail record from the matching list by ZoneID
                    // and KnobIndex. Find returns only the first match, so if two SingleChannel
                    // entries exist for knob 3, only the first is inserted.
                    switch (r.SupportedMode)
                    {
                        case ReceivingModeType.SelectiveCall:
                            singleChannel = singleChannelList.Find(delegate(SingleChannel f) { return (f.ZoneID == r.ZoneID && f.KnobIndex == r.KnobIndex); });
                            if (singleChannel != null)
                            {
                                bSearchFlag = true;
                                reposity.Insert(singleChannel);
                            }
                            break;
                        case ReceivingModeType.NormalScan:
                            multiChannelScan = multiChannelScanList.Find(delegate(MultiChannelScan f) { return (f.ZoneID == r.ZoneID && f.KnobIndex == r.KnobIndex); });
                            if (multiChannelScan != null)
                            {
                                bSearchFlag = true;
                                reposity.Insert(multiChannelScan);
                            }
                            break;
                        case ReceivingModeType.FreeScan:
                            allBandScan = allBandScanList.Find(delegate(AllBandScan f) { return (f.ZoneID == r.ZoneID && f.KnobIndex == r.KnobIndex); });
                            if (allBandScan != null)
                            {
                                bSearchFlag = true;
                                reposity.Insert(allBandScan);
                            }
                            break;
                        case ReceivingModeType.TrunkingTGScan:
                            // A null list for the mode being handled makes Find throw. Control
                            // then goes to the catch, and the method returns false.
                            p25TKnobGroup = p25TKnobGroupList.Find(delegate(P25TKnobGroup f) { return (f.ZoneID == r.ZoneID && f.KnobIndex == r.KnobIndex); });
                            if (p25TKnobGroup != null)
                            {
                                bSearchFlag = true;
                                reposity.Insert(p25TKnobGroup);
                            }
                            break;
                    }
                    // The receiving mode is stored only when its detail record was found and
                    // inserted. A mode outside these four cases, or one with no detail record, is
                    // dropped without error. Detail records with no matching receiving mode are
                    // never inserted.
                    if (bSearchFlag)
                        reposity.Insert(r);
                }
                reposity.CommitTransaction();
                return true;
            }
            catch (Exception )
            {
                // Any exception, including one from a null zone or a null receiving-mode list,
                // returns false before CommitTransaction runs.
                return false;
            }
            finally
            {
                if (reposity != null)
                    reposity = null;
            }
        }

        /// <summary>
        /// 检查区域数据
        /// </summary>
        /// <param name="zone"></param>
        /// <param name="recevingModeList"></param>
        /// <param name="singleChannelList"></param>
        /// <param name="allBandScanList"></param>
        /// <param name="multiChannelScanList"></param>
        /// <returns></returns>
        public bool CheckZoneData(Zone zone, List<ReceivingMode> recevingModeList, List<SingleChannel> singleChannelList,
            List<MultiChannelScan> multiChannelScanList, List<AllBandScan> allBandScanList)
        {
            // Opened outside any try, so a constructor or query exception reaches the caller
            // instead of becoming false. The list order here is multi-channel then all-band, the
            // reverse of SaveZoneData's parameters.
            U4PPSDataRepository reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            string errorMsg = "";
            // Checks every receiving mode in the list, whatever its ZoneID, and returns false at
            // the first failure. An empty list passes.
            for (int i = 0; i < recevingModeList.Count; i++)
            {
                ReceivingMode receivingMode = recevingModeList[i];
                // SelectiveCall is the strictest case. At least one SingleChannel for the same
                // zone and knob must exist, and each match needs a non-empty ChannelID and
                // DefaultPTTGroupID that both resolve to at least one database row.
                if (receivingMode.SupportedMode == ReceivingModeType.SelectiveCall)
                {
                    IEnumerable<SingleChannel> scs = (from s in singleChannelList
                                                      where s.ZoneID == receivingMode.ZoneID && s.KnobIndex == receivingMode.KnobIndex
                                                      select s);
                    if (scs.ToList().Count <= 0)
                    {
                        return false;
                    }
                    List<SingleChannel> lScs = scs.ToList();
                    foreach (SingleChannel s in lScs)
                    {
                        if (string.IsNullOrEmpty(s.ChannelID) || string.IsNullOrEmpty(s.DefaultPTTGroupID))
                        {
                            return false;
                        }
                        DataTable dtChannel = reposity.GetChannelByChannelID(s.ChannelID, ref errorMsg);
                        // A null table and a table with zero rows both count as a missing channel.
                        // The group check below treats them the same way.
                        if (dtChannel == null || dtChannel.Rows.Count <= 0)
                        {
                            return false;
                        }
                        DataTable dtGroup = reposity.GetGroupByID(s.DefaultPTTGroupID, ref errorMsg);
                        if (dtGroup == null || dtGroup.Rows.Count <= 0)
                        {
                            return false;
                        }
                    }
                }
                // NormalScan and FreeScan only need a matching record to exist; its contents are
                // not inspected.
                if (receivingMode.SupportedMode == ReceivingModeType.NormalScan)
                {
                    IEnumerable<MultiChannelScan> mcs = (from m in multiChannelScanList
                                                         where m.ZoneID == receivingMode.ZoneID && m.KnobIndex == receivingMode.KnobIndex
                                                         select m);

                    if (mcs.ToList().Count <= 0)
                    {
                        return false;
                    }
                }
                // Modes other than these three, including TrunkingTGScan, pass without any check.
                if (receivingMode.SupportedMode == ReceivingModeType.FreeScan)
                {
                    IEnumerable<AllBandScan> abs = (from a in allBandScanList
                                                    where a.ZoneID == receivingMode.ZoneID && a.KnobIndex == receivingMode.KnobIndex
                                                    select a);
                    if (abs.ToList().Count <= 0)
                    {
                        return false;
                    }
                }
            }
            return true;
        }
        /// <summary>
        /// 获取所有的发射方式
        /// </summary>
        /// <returns></returns>
        public List<TransmitMode> GetAllTransmitModes()
        {
            List<TransmitMode> trasmitModelList = null;
            string errorMsg = null;
            // There is no try here, so repository exceptions propagate. errorMsg stays local and
            // is discarded.
            U4PPSDataRepository reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            if (reposity != null)
            {
                trasmitModelList = reposity.GetAllTransmitModes(ref errorMsg);
            }
            return trasmitModelList;
        }
        /// <summary>
        /// 获取所有的信道
        /// </summary>
        /// <returns></returns>
        public List<Channel> GetAllChannels()
        {
            List<Channel> trasmitModelList = null;
            string errorMsg = null;
            // Same shape as GetAllTransmitModes: exceptions reach the caller and the error text is
            // dropped.
            U4PPSDataRepository reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            if (reposity != null)
            {
                trasmitModelList = reposity.GetChannelLst(ref errorMsg);
            }
            return trasmitModelList;
        }
        /// <summary>
        /// 根据组ID获取组信息
        /// </summary>
        /// <param name="groupID"></param>
        /// <returns></returns>
        public Group GetGroupInfoByID(string groupID)
        {
            Group group = null;
            // Returns whatever GetGroupByID gives for the id. Its exceptions reach the caller.
            U4PPSDataRepository reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            if (reposity != null)
            {
                group = reposity.GetGroupByID(groupID);
            }
            return group;
        }

        public Group GetGroupInfoByIDNew(string groupID)
        {
            Group group = null;
            // Same as GetGroupInfoByID but calls the repository's GetGroupByIDNew.
            U4PPSDataRepository reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            if (reposity != null)
            {
                group = reposity.GetGroupByIDNew(groupID);
            }
            return group;
        }

        /// <summary>
        /// 获取一个区域的所有信息
        /// </summary>
        /// <param name="strZoneId">区域Id</param>
        /// <param name="zone">out参数，区域信息</param>
        /// <param name="lstAllReceivingMode">out参数，接收方式</param>
        /// <param name="lstAllSingleCH">out参数， 单信道</param>
        /// <param name="lstAllMultiCH">out参数，多信道</param>
        /// <param name="lstAllFree">out参数，全波段</param>
        /// <param name="p25TKnobGroups"></param>
        public void GetZoneAllInfoByZoneId(string strZoneId, out Zone zone, out List<ReceivingMode> lstAllReceivingMode,
            out List<SingleChannel> lstAllSingleCH, out List<MultiChannelScan> lstAllMultiCH, out List<AllBandScan> lstAllFree,
            out List<P25TKnobGroup> p25TKnobGroups)
        {

            U4PPSDataRepository reposity = null;

            // Every out parameter is set to null first, so each one is assigned even when the
            // catch below swallows an exception.
            zone = null;
            lstAllReceivingMode = null;
            lstAllSingleCH = null;
            lstAllMultiCH = null;
            lstAllFree = null;
            p25TKnobGroups = null;

            try
            {
                reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // The outs are passed straight through, so values the repository assigns before
                // failing stay visible to the caller. If only the P25 query throws, the other
                // lists are filled and p25TKnobGroups stays null.
                reposity.GetZoneAllInfoByZoneId(strZoneId, out zone, out lstAllReceivingMode, out lstAllSingleCH, out lstAllMultiCH, out lstAllFree);
                p25TKnobGroups = reposity.GetAllP25TKnobGroupByZoneID(strZoneId);

            }
            catch (Exception)
            {
            }
            finally
            {
                if (reposity != null)
                    reposity = null;
            }
        }

        /// <summary>
        /// 插入P25TWSZone
        /// </summary>
        /// <param name="p25TWSZone"></param>
        /// <param name="strMsg"></param>
        /// <returns></returns>
        public bool InsertP25TWSZone(P25TWSZone p25TWSZone, ref string strMsg)
        {
            try
            {
                // This is the only method here that copies ex.Message into its error string.
                // strMsg is left untouched on success.
                U4PPSDataRepository reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                reposity.BeginTransaction();
                reposity.Insert(p25TWSZone);
                reposity.CommitTransaction();
            }
            catch (Exception ex)
            {
                strMsg = ex.Message;
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取入网T成员
        /// </summary>
        /// <returns></returns>
        public DataTable GetTInP25TKnobGroup()
        {
            try
            {
                U4PPSDataRepository reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Returns the repository table as is, or null on any exception.
                return reposity.GetTInP25TKnobGroup();

            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获取入网G成员
        /// </summary>
        /// <returns></returns>
        public DataTable GetGInP25TKnobGroup()
        {
            try
            {
                U4PPSDataRepository reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Mirrors GetTInP25TKnobGroup, using the G query instead.
                return reposity.GetGInP25TKnobGroup();

            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 检查区域
        /// </summary>
        /// <param name="zone"></param>
        /// <returns></returns>
        public bool CheckZoneName(Zone zone)
        {
            try
            {
                U4PPSDataRepository reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Queries with zone.Name together with zone.ID. Any row returned makes the check
                // fail.
                DataTable dtSinglCH = reposity.GetOtherZoneByName(zone.Name,zone.ID);

                // A null table counts as no conflict and returns true. An exception, including one
                // from a null zone, returns false.
                if ((dtSinglCH != null &&  dtSinglCH.Rows.Count > 0) )
                {
                    return false;
                }

            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// 获取发射方式信息
        /// </summary>
        /// <param name="strId"></param>
        /// <returns></returns>
        public TransmitMode GetTransmitModeById( string strId )
        {
            TransmitMode trasmitMode = null;
            
            string errorMsg = null;

            try
            {
                U4PPSDataRepository reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                 // Exceptions give null. The error text from the lookup is kept local and not
                 // returned.
                 trasmitMode = reposity.GetTransmitMode( strId,ref errorMsg );
            }
            catch 
            {
                return null;
            }
            return trasmitMode; 
        }

        /// <summary>
        /// 得到所有Zone
        /// </summary>
        /// <returns></returns>
        public List<Zone> GetAllZones()
        {
            U4PPSDataRepository reposity = null;
            try
            {

                reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Returns the repository's zone list, or null on any exception.
                return reposity.GetAllZone();
      
            }
            catch
            {
                return null;
            }
            finally
            {
                if (reposity != null)
                    reposity = null;
            }
        }

        /// <summary>
        /// 用于PAD上zone下载行政区组合选择
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllZoneChannelWithMdcDvoaDmrP25c()
        {
            U4PPSDataRepository reposity = null;
            try
            {

                reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                DataTable dt = reposity.GetAllZoneChannelWithMdcDvoaDmrP25c();
                // When the query yields no rows, six string columns are added so code reading
                // these column names still finds them on an empty table. A table with rows is
                // returned unchanged, and a null table is returned as null.
                if (dt != null && dt.Rows.Count == 0)
                {
                    dt.Columns.Add("ZoneID", typeof(string));
                    dt.Columns.Add("ZoneNo", typeof(string));
                    dt.Columns.Add("ZoneName", typeof(string));
                    dt.Columns.Add("KnobIndex", typeof(string));
                    dt.Columns.Add("ChannelID", typeof(string));
                    dt.Columns.Add("ChannelName", typeof(string));
                }
                return dt; 
            }
            catch
            {
                return null;
            }
            finally
            {
                if (reposity != null)
                    reposity = null;
            }
        }

        /// <summary>
        /// 获取组信息
        /// </summary>
        /// <returns></returns>
        public List<Group> GetGroupInfoByChannelID(string channelID)
        {
            U4PPSDataRepository reposity = null;
            List<Group> groupList = new List<Group>();
            try
            {
                reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Rows are mapped to Group objects carrying only GroupID and GroupName. DBNull
                // values become empty strings through ToString.
                DataTable dt = reposity.GetGroupInfoByChannelID(channelID);
                // A null or empty table gives an empty list. An exception, such as a missing
                // column, gives null.
                if (dt != null && dt.Rows.Count > 0)
                {
                    Group group;
                    foreach (DataRow dr in dt.Rows)
                    {
                        group = new Group();
                        group.GroupID = dr["GroupID"].ToString();
                        group.GroupName = dr["GroupName"].ToString();
                        groupList.Add(group);
                    }
                }
            }
            catch
            {
                return null;
            }
            return groupList;
        }

        /// <summary>
        /// 获取所有信道对应的组成员
        /// </summary>
        /// <returns></returns>
        public List<Member> GetLeaderInfoByChannelID(string channelID)
        {
            // Created before the try, so a constructor exception reaches the caller.
            // GetGroupInfoByChannelID opens a second repository of its own.
            U4PPSDataRepository reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            List<Member> lstMember = new List<Member>();

            try
            {
                List<Group> lstGroup = GetGroupInfoByChannelID(channelID);

                // A null group list from a failed lookup is treated like no groups, so this method
                // then returns an empty list rather than null.
                if (lstGroup != null && lstGroup.Count > 0)
                {
                    foreach (Group group in lstGroup)
                    {
                        List<Member> lstLeader = new List<Member>();
                        lstLeader = reposity.GetAllLeaderMembersByGroupID(group.GroupID);
                        foreach (Member m in lstLeader)
                        {
                            // Members are merged across the channel's groups by ID, keeping the
                            // first copy; for example, groups with leaders {1,2} and {2,3} yield
                            // 1, 2, 3. Exists rescans the result list each time, so cost grows
                            // with the square of the member count.
                            if (!lstMember.Exists(delegate(Member l) { return (l.ID == m.ID); }))
                            {
                                lstMember.Add(m);
                            }
                        }
                    }
                }
            }
            catch
            {
                // A failure in any group's member query discards the members gathered so far and
                // returns null.
                return null;
            }
            return lstMember;
        }

        /// <summary>
        /// ChannelID编辑时 找到zoneNo
        /// </summary>
        /// <param name="channelID"></param>
        /// <returns></returns>
        public Zone GetZoneByChannelID(string channelID)
        {
            try
            {
                U4PPSDataRepository reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Passes the channel id through and returns null on any exception.
                return reposity.GetZoneByChannelID(channelID);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获取组信息
        /// </summary>
        /// <returns></returns>
        public List<Group> GetGroupInfoListByChannelIDWhenAdvThenOnlyMdcDvoaDmrP25C(string channelID)
        {
            U4PPSDataRepository reposity = null;
            List<Group> groupList = new List<Group>();
            try
            {
                reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Uses the same row-to-Group mapping as GetGroupInfoByChannelID, with the same
                // empty-list and null outcomes, over a different repository query.
                DataTable dt = reposity.GetGroupInfoListByChannelIDWhenAdvThenOnlyMdcDvoaDmrP25C(channelID);
                if (dt != null && dt.Rows.Count > 0)
                {
                    Group group;
                    foreach (DataRow dr in dt.Rows)
                    {
                        group = new Group();
                        group.GroupID = dr["GroupID"].ToString();
                        group.GroupName = dr["GroupName"].ToString();
                        groupList.Add(group);
                    }
                }
            }
            catch
            {
                return null;
            }
            return groupList;
        }

        #endregion

    }
}
