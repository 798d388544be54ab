/*
 * Gives the rest of the program one place to read and write the organization database and the
 * cached profile list. Most methods open a new U4PPSDataRepository on
 * PathsManagement.DbFileFullPath, make one repository call, and turn any exception into false,
 * null or an empty list. A few methods instead use the DbFileFullPath member of the base class.
 * GetNextOrgID and CheckOrgName scan every database file in the organization folder rather than
 * just the current one. After writing, UpdateOrgStep, UpdateModifyDate, UpdateOrgDBVersion and
 * Save(Organization) re-read the organization and copy fields into the matching entry of
 * InitSet.Instance.AllProfileInfos. InitPPSDB chains GetNextOrgID, SaveOrganization,
 * UpdateModifyDate and, for G4 radios, a copy of the default voice prompts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using PelsaVan.FilePath;
using PelsaVan.OrgData;
using ValnoLiaLog.Log;
using PelsaVan.Business.SingleRadio;
using PelsaVan.DataRepository;
using PelsaVan.Config;
using System.IO;
using PelsaVan.ManufactureData;
using PelsaVan.BusinessData;
using System.Windows.Forms;
using PelsaVan.SignalingStandard;
using PelsaVan.ZoneData;

namespace PelsaVan.Business.OrgBusiness
{
    /// <summary>
    /// The class has no fields of its own, so nothing is held between calls. Each method opens its
    /// repositories again from the file path.
    /// </summary>
    public class OrganizationBiz : BizBaze,IOrganizationBiz
    {
        /// <summary>
        /// Gives the open database a fresh organization ID and passes the old ID and all current
        /// groups to the repository, which does the rewriting. Returns false and fills errorMsg
        /// when the repository throws.
        /// </summary>
        public bool UpdateAllDataAfterCopy(bool isCopy,ref string errorMsg)
        {            
            // These three reads run before the try block. GetOrganization returns null on failure;
            // dereferencing that null later throws inside the try, so the method returns false
            // with that exception's message.
            Organization orgData = this.GetOrganization();
            List<Group> lstOldGroup =this.GetAllGroups();
            // The new ID is the lowest three-digit number not used by any organization file in the
            // folder, the current file included.
            string strNewOrgID = this.GetNextOrgID();
            IOrgDataRepository orgRepository = new OrgDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                FileInfo fileInfo = new FileInfo(PathsManagement.DbFileFullPath);                
                // The first argument is the database file name with its extension removed. For
                // example, "abc.db" becomes "abc".
                orgRepository.UpdateAllDataAfterCopy(fileInfo.Name.Replace( fileInfo.Extension,""),orgData.OrgID, strNewOrgID, lstOldGroup,isCopy);
                return true;
            }
            catch (Exception ex)
            {
                errorMsg=ex.Message;
                return false;
            }          
        }

        /// <summary>
        /// There is no try block here, so exceptions from the manufacturing repository reach the
        /// caller.
        /// </summary>
        public string GetProductSerialName()
        {
            IMfgDataRepository mfgRepository = new MfgDataRepository(PathsManagement.DbFileFullPath);
            MfgProductCode productInfo = mfgRepository.ProductCode;

            if (productInfo != null)
            {
                // The series code and series number are concatenated. For example, "AB" and 12
                // give "AB12".
                return productInfo.ProductSeriesCode + productInfo.ProductSeriesNo;
            }
            else
            {
                // An empty string means the database has no product code.
                return "";
            }
        }

        /// <summary>
        /// 更新Org数据库的OrgStep
        /// </summary>
        public void UpdateOrgStep(int currentStep)
        {
            try
            {
                U4PPSDataRepository ppsDataHelp = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                ppsDataHelp.BeginTransaction();
                // Only step 1 passes the current time as the finish date; every other step passes
                // null.
                if (currentStep == 1)
                {
                    ppsDataHelp.UpdateOrgStep(currentStep, DateTime.Now);
                }
                else
                {
                    ppsDataHelp.UpdateOrgStep(currentStep, null);
                }
                ppsDataHelp.CommitTransaction();

                // The organization is read back after the commit so the cached profile gets the
                // finish date that was actually stored. The profile entry is matched on Guid equal
                // to the organization ID.
                Organization org = ppsDataHelp.GetOrganization();
                ProfileInfo profileInfo = InitSet.Instance.AllProfileInfos.Find(f => f.Guid == org.ID);
                if (profileInfo != null)
                {
                    profileInfo.OrgStep = currentStep;
                    profileInfo.FinishDate = org.FinishDate;
                }
            }
            catch(Exception)
            {
            }
        }

        /// <summary>
        /// 更新时间
        /// </summary>
        public void UpdateModifyDate()
        {
            // Any failure is swallowed. The caller gets no signal, and the cached profile is left
            // unchanged.
            try
            {
                U4PPSDataRepository ppsDataHelp = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                ppsDataHelp.BeginTransaction();
                // The current time is written as the organization's finish date and then mirrored
                // into the cached profile entry.
                ppsDataHelp.UpdateFinishDate(DateTime.Now);
                ppsDataHelp.CommitTransaction();
                Organization org = ppsDataHelp.GetOrganization();
                ProfileInfo profileInfo = InitSet.Instance.AllProfileInfos.Find(f => f.Guid == org.ID);
                if (profileInfo != null)
                {
                    profileInfo.FinishDate = org.FinishDate;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 获取Org的最新编号
        /// </summary>
        /// <returns></returns>
        public string GetNextOrgID()
        {
            // The folder is created if it is missing, so the GetFiles call below cannot fail
            // because the folder does not exist.
            string strOrgPath = PathsManagement.GetOrgDbPathFolder();
            if (!Directory.Exists(strOrgPath)) { Directory.CreateDirectory(strOrgPath); }
            
            List<string> lstOrgID = new List<string>();
            U4PPSDataRepository ppsDataRepository = null;
            // Every file in the folder is treated as an organization database. A file that cannot
            // be opened or queried is logged and skipped, and its ID is not counted.
            foreach (string dbPath in Directory.GetFiles(strOrgPath))
            {
                try
                {
                    ppsDataRepository = new U4PPSDataRepository(dbPath);

                    if (ppsDataRepository != null)
                    {
                        string sql = "select OrgID from tabOrganization_New";
                        DataTable dtOrg = ppsDataRepository.ExcDataTable(sql);
                        if (dtOrg != null && dtOrg.Rows.Count > 0)
                        {
                            // Only the first row of each file's organization table contributes an
                            // ID.
                            lstOrgID.Add(dtOrg.Rows[0]["OrgID"].ToString());
                        }
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog.WriteLog("GetNextOrgID Error:" + ex.Message);
                }
            }

            // An empty folder, or one where no file yielded an ID, starts numbering at "001".
            if (lstOrgID.Count == 0)
                return "001";

            // Returns the smallest free three-digit ID by exact string match. For example, if
            // "001", "002" and "004" exist, i=3 gives "003". A stored "1" would not block "001".
            for (int i = 1; i < 1000; i++)
            {
                string strOrgNo = i.ToString().PadLeft(3, '0');
                if (!lstOrgID.Exists(s => s == strOrgNo))
                {
                    return strOrgNo;
                }
            }

            // Reached only when 001 to 999 are all taken. For example, 999 distinct IDs give
            // "1000".
            return (lstOrgID.Count + 1).ToString();
        }

        public bool InitPPSDB()
        {
            
            // The next ID is computed before this file's organization record is rewritten, so any
            // ID this file already holds counts as used.
            string strOrgID = this.GetNextOrgID();
            try
            {
                U4PPSDataRepository ppsDataHelp = new U4PPSDataRepository(DbFileFullPath);
                Organization orgData = ppsDataHelp.GetOrganization();

                FileInfo fileInfo = new FileInfo(DbFileFullPath);
                // Sets the organization ID to the file name without its extension. The cached
                // profiles are later looked up by comparing their Guid with this value.
                orgData.ID = fileInfo.Name.Replace(fileInfo.Extension, "");

                orgData.OrgID = strOrgID;
                // The ID is appended to the existing name. For example, "Org" with ID "003"
                // becomes "Org003".
                orgData.OrgName = orgData.OrgName + strOrgID;
                orgData.OrgCreateTime = DateTime.Now;
                
                orgData.OrgStep = "0";

                // CreatedBy is set to 1, the same value Save(List<Member>) checks on the public
                // info it reads before writing group members.
                ppsDataHelp.SaveOrganization(orgData, new PublicInfo(){CreatedBy=1});

                // UpdateModifyDate swallows its own errors, so a failure there does not make this
                // method return false.
                UpdateModifyDate();

                #region 初始化G4的语音提示数据库

                // Voice prompt files are prepared only when the current radio type is G4.
                if (InitSet.Instance.CurrentRadioType == RadioType.G4)
                {

                    //新建包含提示音文件的目录                
                    String strFolderPath = PathsManagement.DbFileFullPath.Replace(".db", "");
                    // The prompt folder sits next to the database and is named after the path with
                    // ".db" removed. For example, "x\abc.db" gives the folder "x\abc".
                    if (!Directory.Exists(strFolderPath))
                    {
                        Directory.CreateDirectory(strFolderPath);
                    }
                    // Default prompts are read from the "Default Voice Prompt" folder under the
                    // application base directory.
                    string defaultVoicePath = AppDomain.CurrentDomain.BaseDirectory + @"Default Voice Prompt\";
                    //复制默认的语音提示
                    List<KnobChAnnouncement> allKnobs = ppsDataHelp.GetAllKnobChAnnouncement();
                    foreach (KnobChAnnouncement knob in allKnobs)
                    {
                        // Knobs with no prompt alias get no files copied.
                        if (string.IsNullOrEmpty(knob.VoicePromptAlias))
                            continue;

                        // Each knob's wave file is named by its ID. If the source file is missing
                        // it is skipped silently, and an existing target is overwritten.
                        string soureVoicePath = defaultVoicePath + knob.ID + ".wav";
                        if (File.Exists(soureVoicePath))
                        {
                            string desVoicePath = strFolderPath + @"\" + knob.ID + ".wav";
                            File.Copy(soureVoicePath, desVoicePath, true);
                        }

                        // The channel voice file number is the knob ID plus one, padded to three
                        // digits. For example, knob ID 4 gives "G4-ChVoice-005.dat".
                        string sourceCHVoiceFileName = string.Format("G4-ChVoice-{0}.dat", (knob.ID+1).ToString().PadLeft(3, '0'));
                        string sourceCHVoicePath = defaultVoicePath + sourceCHVoiceFileName;
                        if (File.Exists(sourceCHVoicePath))
                        {
                            string desCHVoicePath = strFolderPath + @"\"+ sourceCHVoiceFileName;
                            File.Copy(sourceCHVoicePath, desCHVoicePath, true);
                        }
                    }

                }

                #endregion
            }
            catch
            {
                // Any exception returns false. Steps that already ran, such as saving the
                // organization or copying some files, stay done.
                return false;
            }


            return true;
        }

        /// <summary>
        /// 判断组织名称是否存在
        /// </summary>
        /// <returns></returns>
        public bool CheckOrgName(string OrgName)
        {
            // The folder is created if needed, then every organization database in it is searched
            // for the name.
            string strOrgPath = PathsManagement.GetOrgDbPathFolder();
            if (!Directory.Exists(strOrgPath)) { Directory.CreateDirectory(strOrgPath); }


            U4PPSDataRepository ppsDataRepository = null;
            foreach (string dbPath in Directory.GetFiles(strOrgPath))
            {
                try
                {
                    ppsDataRepository = new U4PPSDataRepository(dbPath);
                    if (ppsDataRepository != null)
                    {
                        // Single quotes are doubled so the name fits in the SQL literal, and null
                        // is searched as an empty name. For example, "A'B" becomes "A''B".
                        string sql = string.Format("select * from tabOrganization_New where OrgName ='{0}';", (OrgName ?? "").Replace("'", "''"));
                        DataTable dtOrg = ppsDataRepository.ExcDataTable(sql);
                        if (dtOrg != null&&dtOrg.Rows.Count>0)
                        {
                            // A match inside the database currently open does not count. The
                            // comparison is plain string equality on the path text.
                            if (dbPath != DbFileFullPath)
                            {
                                // Returns false as soon as another file holds the name. Files that
                                // fail to open are logged and skipped, so they never block a name.
                                return false;
                            }                            
                        }
                    }
                }
                catch (Exception ex)
                {
                    ErrorLog.WriteLog("CheckOrgName Error:" + ex.Message);
                }
            }

           


            // Returns true when no other readable file uses the name.
            return true;
        }

        /// <summary>
        /// 判断Group名是否存在
        /// </summary>
        /// <returns></returns>
        public bool CheckGroupName(Group group)
        {
            try
            {
                U4PPSDataRepository ppsDataHelp = new U4PPSDataRepository(DbFileFullPath);
                // Passes both the group's name and its own ID to the repository. Any returned row
                // means the name is reported as taken.
                DataTable table = ppsDataHelp.GetOtherGroupByName(group.GroupName, group.GroupID);
                if (table != null && table.Rows.Count > 0)
                {
                    return false;
                }
            }
            catch
            {
                // A failure also returns false, so callers cannot tell an error apart from a
                // duplicate name.
                return false;
            }

            return true;
        }

        /// <summary>
        /// 获取组织架构
        /// </summary>
        /// <returns></returns>
        public Organization GetOrganization()
        {
            try
            {
                // The repository is built on the base class DbFileFullPath, but the existence
                // check below tests PathsManagement.DbFileFullPath.
                U4PPSDataRepository ppsDataHelp = new U4PPSDataRepository(DbFileFullPath);
                Organization org = null;
                if (File.Exists(PathsManagement.DbFileFullPath))
                {
                    org = ppsDataHelp.GetOrganization();
                }

                // Returns null both when that file is absent and when reading it throws.
                return org;
            }
            catch (Exception ex)
            {
                return null;
            }

           
        }

        /// <summary>
        /// 更新OrgDB版本号
        /// </summary>
        public void UpdateOrgDBVersion(int version)
        {
            try
            {
                U4PPSDataRepository ppsDataHelp = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                ppsDataHelp.BeginTransaction();
                ppsDataHelp.UpdateOrgDBVersion(version);
                ppsDataHelp.CommitTransaction();

                Organization org = ppsDataHelp.GetOrganization();

                // After committing the version, the cached profile's OrgStep field is set to the
                // version number.
                ProfileInfo profileInfo = InitSet.Instance.AllProfileInfos.Find(f => f.Guid == org.ID);
                if (profileInfo != null)
                {
                    profileInfo.OrgStep = version;
                }
            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// 获取所有成员
        /// </summary>
        /// <returns></returns>
        public List<Member> GetAllMembers()
        {
            try
            {
                U4PPSDataRepository ppsDataHelp = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                List<Member> Members = null;
                string sSql = "";
                // Returns the repository's list, or null if anything throws.
                Members = ppsDataHelp.GetMemberList();

                return Members;
            }
            catch
            {
                return null; ;
            }
            
        }

        /// <summary>
        /// 获取所有组和组成员的关系
        /// </summary>
        /// <returns></returns>
        public List<GroupAndMembers> GetGroupAndMembers()
        {
            try
            {
                U4PPSDataRepository ppsDataHelp = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                List<GroupAndMembers> groupAndMembers = null;
                // Returns null on failure rather than an empty list, so callers must check for
                // null.
                groupAndMembers = ppsDataHelp.GetGroupAndMembersList();
                return groupAndMembers;
            }
            catch
            {
                return null;
            }
            
        }

        /// <summary>
        /// 插入一个组
        /// </summary>
        /// <param name="groupAndMembers"></param>
        public bool Insert(GroupAndMembers groupAndMembers)
        {
            bool bln = true;
            try
            {
                U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // The result is whatever the repository returns. Only an exception forces false.
                bln = ppsDataRepository.InsertGroupInfo(groupAndMembers);
            }
            catch
            {
                return false;
            }
            return bln;
        }

        /// <summary>
        /// 删除一个组
        /// </summary>
        /// <param name="groupAndMembers"></param>
        public bool Delete(GroupAndMembers groupAndMembers)
        {
            bool bln = true;
            try
            {
                U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Same pattern as Insert: the repository's result is passed through, and an
                // exception gives false.
                bln = ppsDataRepository.deleteGroupInfo(groupAndMembers);
            }
            catch
            {
                return false;
            }
            return bln;
        }

        /// <summary>
        /// 获取对应组的成员列表，如果没有则为空
        /// </summary>
        /// <param name="groupID"></param>
        public List<Member> GetMembersByGroupID(string groupID)
        {
            try
            {
                U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return ppsDataRepository.GetAllMembersByGroupID(groupID);
            }
            catch
            {
                // An empty list on failure lets callers iterate without a null check.
                return new List<Member>();
            }
        }

        /// <summary>
        /// 修改一个组
        /// </summary>
        /// <param name="groupAndMembers"></param>
        public bool Update(GroupAndMembers groupAndMembers)
        {
            bool bln = true;
            try
            {
                U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // The repository's own result is returned, and an exception becomes false.
                bln = ppsDataRepository.UpdateGroupInfo(groupAndMembers);
            }
            catch
            {
                return false;
            }
            return bln;
        }

        /// <summary>
        /// 频点计算
        /// </summary>
        /// <param name="minRxFreq"></param>
        /// <param name="minTxFreq"></param>
        public bool UpdateFreq(int minRxFreq, int minTxFreq)
        {
            bool bln = true;
            try
            {
                U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Passes the lowest receive and transmit frequencies straight to the repository,
                // which does the calculation.
                bln = ppsDataRepository.UpdateFreq(minRxFreq, minTxFreq);
            }
            catch
            {
                return false;
            }
            return bln;
        }

        /// <summary>
        /// 新建组，包括组合组成员
        /// </summary>
        /// <param name="group"></param>
        /// <param name="allMembers"></param>
        /// <returns></returns>
        public bool Insert(Group group, List<Member> allMembers)
        {
            bool bln = true;
            try
            {
                U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Writes the group and the member list through a single repository call. An
                // exception returns false.
                bln = ppsDataRepository.Insert(group, allMembers);
            }
            catch
            {
                return false;
            }
            return bln;
        }

        /// <summary>
        /// 获取所有组，包含多任务和不包含多任务总组
        /// </summary>
        /// <returns></returns>
        public DataTable GetGroupOfAllType()
        {
            try
            {
                U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Returns null on failure.
                return ppsDataRepository.GetGroupOfAllType();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 删除Group表中的每一行的DeviceMemberList属性的删除的DeviceMember
        /// </summary>
        /// <param name="lstDeletedMembers"></param>
        public void DeleteGroupDeviceMember(List<Member> lstDeletedMembers)
        {
            // There is no try block here, so repository errors reach the caller.
            U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            ppsDataRepository.DeleteGroupDeviceMember(lstDeletedMembers);
        }

        /// <summary>
        /// 提取所有的Device
        /// </summary>
        /// <returns></returns>
        public List<RadioDevType> GetAllDevices()
        {
            // The repository is built outside the try block, so a constructor failure is not
            // caught.
            U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                string sqlStatement = "";
                // The SQL text the repository returns through the ref parameter is discarded.
                return ppsDataRepository.GetDeviceTypeList(ref sqlStatement);
            }
            catch (Exception ex)
            {
                return new List<RadioDevType>();
            }
        }

        /// <summary>
        /// 获取组
        /// </summary>
        /// <returns></returns>
        public List<Group> GetAllGroups()
        {
            try
            {
                U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // An empty list on failure means "no groups" and "could not read" look the same to
                // callers.
                return ppsDataRepository.GetAllGroupEntity();
            }
            catch (Exception ex)
            {
                return new List<Group>();
            }
        }

        /// <summary>
        /// 获取非总组的所有组
        /// </summary>
        /// <returns></returns>
        public List<Group> GetGroups()
        {
            try
            {
                U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Same failure rule as GetAllGroups: an empty list is returned.
                return ppsDataRepository.GetGroupEntity();
            }
            catch (Exception ex)
            {
                return new List<Group>();
            }
        }

        /// <summary>
        /// 获取总组
        /// </summary>
        /// <returns></returns>
        public Group GetTheAllGroup()
        {
            try
            {
                U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Returns null when the read fails.
                return ppsDataRepository.GetTheAllGroup();               
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        public List<DeviceAssign> GetAllDeviceAssign()
        {
            // As in GetAllDevices, only the query is guarded, not the construction of the
            // repository.
            U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                string sqlStatement = "";
                return ppsDataRepository.GetDeviceAssign(ref sqlStatement);
            }
            catch (Exception ex)
            {
                return new List<DeviceAssign>();
            }
        }

        public bool Save(List<RadioDevType> allRadioDevices)
        {
            try
            {
                string sqlStatement = "";
                U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Saves the device type list. The SQL text returned through the ref parameter is
                // ignored.
                return ppsDataRepository.SaveDevType(allRadioDevices,ref sqlStatement);
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// 当DeviceAssign表中添加或删除RadioDevType时，即发生改变时需要更新
        /// </summary>
        /// <param name="devAssignList"></param>
        /// <returns></returns>
        public bool Save(List<DeviceAssign> devAssignList)
        {
            try
            {
                string sqlStatement = "";
                U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Saves the device assignment list. The SQL output is ignored, and an exception
                // gives false.
                return ppsDataRepository.SaveDevAssign(devAssignList, ref sqlStatement);
            }
            catch (Exception ex)
            {
                return false;
            }
        }

        /// <summary>
        /// 向数据库中保存成员
        /// </summary>
        /// <param name="memberList"></param>
        /// <returns></returns>
        public bool Save(List<Member> memberList)
        {
            bool bReturn = true;

            try
            {
                string strSql = "";
                U4PPSDataRepository ppsDataHelp = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Members are saved first. If this returns false, the group member step is
                // skipped.
                bReturn = ppsDataHelp.SaveMembers(memberList, ref strSql);

                if (!bReturn) return false;

                //修改成员1,同时写入组成员信息        
                ISRadioDataRepository singleRadioRepos = new SRadioDataRepository(PathsManagement.DbFileFullPath);
                PublicInfo osPublic = singleRadioRepos.GetPublicInfo();
                // Group members are written only when the public info exists and its CreatedBy is
                // 1.
                if (osPublic != null && osPublic.CreatedBy == 1)
                {
                    ISRadioSettingBiz singleRadioBiz = new SRadioSettingBiz();
                    // This write is separate from the member save. If it fails, the method returns
                    // false but the members already saved remain.
                    bReturn = singleRadioBiz.SaveGroupMember(memberList);

                    if (!bReturn) return false;
                }
            }
            catch
            {
                return false;
            }

            return bReturn;
        }

        /// <summary>
        /// 将组织架构保存到数据库中
        /// </summary>
        /// <param name="org"></param>
        /// <param name="pi"></param>
        /// <returns></returns>
        public bool Save(Organization org, PublicInfo pi, ref string errMsg)
        {
            bool bFlag = false;

            U4PPSDataRepository ppsDataHelp = null;
            try
            {
                ppsDataHelp = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // The cached profile below is updated with the new name and creation time whatever
                // SaveOrganization returned. Only an exception skips that update.
                bFlag = ppsDataHelp.SaveOrganization(org, pi);

                ProfileInfo profileInfo = InitSet.Instance.AllProfileInfos.Find(p =>p.Guid==org.ID);
                if (profileInfo != null)
                {
                    profileInfo.OrgName = org.OrgName;
                    profileInfo.OrgCreateDate = org.OrgCreateTime;
                }
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }

            return bFlag;
        }

        /// <summary>
        /// 从单选书中，拷贝MFG到PPS中
        /// </summary>
        /// <returns></returns>
        public bool CopyMfgDB(string mfbDBFullPath)
        {
            try
            {
                U4PPSDataRepository ppsDataHelp = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // The source is a separate manufacturing database, and the target is the current
                // organization database.
                IMfgDataRepository mfgDataHelp = new MfgDataRepository(mfbDBFullPath);

                MfgProductCode mfgProduct = mfgDataHelp.ProductCode;
                // The product code and the model are each copied only when present. The method
                // returns true even if neither was copied.
                if (mfgProduct != null)
                {
                    ppsDataHelp.Save(mfgProduct);
                }

                if (!string.IsNullOrEmpty(mfgDataHelp.Model))
                {
                    ppsDataHelp.SaveModel(mfgDataHelp.Model);
                }

            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 从单选书中，拷贝Bss中的相关数据到PPS
        /// </summary>
        /// <returns></returns>
        public bool CopyBssDB(string bssDBFullPath)
        {
            try
            {
                IBbsDataRepository bssDataHelp = new BbsDataRepository(bssDBFullPath);
                IBaseDataRepository baseDataHelp = new BaseDataRepository();
                U4PPSDataRepository ppsDataHelp = new U4PPSDataRepository(PathsManagement.DbFileFullPath);

                Customer customer = null;
                ProductProtocol productProtocol = null;
                VoiceCallVocoderSetting vocoderSetting = null;
                ProductAppearance productAppearance = null;
                bool bFlag1 = false;
                bool bFlag2 = false;
                bool bFlag3 = false;

                //获取Bss基础信息数据，并保存
                bssDataHelp.GetBssParameters(out customer, out productProtocol, out vocoderSetting, out productAppearance);
                BusinessOption option = baseDataHelp.GetBusinessOption();
                List<FunctionList> functionList = bssDataHelp.GetFunctionList();
                List<PowerLevel> powerLevel = bssDataHelp.GetPowerLevel();
                
                // If any of the four is null, bFlag1 stays false and the method will return false.
                if (customer != null && productProtocol != null && vocoderSetting != null && productAppearance != null)
                {
                    bFlag1 = ppsDataHelp.SaveBssParameters(customer, productProtocol, vocoderSetting, productAppearance);
                }

                if (option != null)
                {
                    bFlag2 = ppsDataHelp.SaveBusinessOption(option);
                }

                // The save result for the function list is not checked, so a failed save here does
                // not change the return value.
                if (functionList != null)
                {
                    //更新数据库中的功能列表        
                    ppsDataHelp.SaveFunctionList(functionList);
                }

                if (powerLevel != null)
                {
                    bFlag3 = ppsDataHelp.SavePowerLevel(powerLevel);
                }
                
                // Returns false unless all three saves succeeded, but any saves that already ran
                // are not undone. A null business option or power level is enough to fail.
                if (!bFlag1 || !bFlag2 || !bFlag3)
                {
                    return false;
                }

                //新建PPS后，默认将所有的功能增加到Member和Leader的功能列表中
                List<U4FunctionEntity> allFuncList = baseDataHelp.GetAllFunctions();
                ppsDataHelp.CopyAllFunctionListForLeaderAndMember(allFuncList);

            }
            catch
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// 获取所有的Console
        /// </summary>
        /// <returns></returns>
        public List<ConsoleSettingParam> GetAllConsoles()
        {
            try
            {
                U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                List<ConsoleSettingParam> allConsoles = null;
                // Returns the console list, or null on failure.
                allConsoles = ppsDataRepository.GetAllConsoleList();
                return allConsoles;
            }
            catch
            {
                return null;
            }
          
        }

        /// <summary>
        /// 获取所有组,包括普通组和总组
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllGroup()
        {
            try
            {
                U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Returns null on failure.
                return ppsDataRepository.GetAllGroup();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获取所有ACKSettingS
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllACKSettings()
        {
            try
            {
                U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Returns null on failure.
                return ppsDataRepository.GetAllACKSettings();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获取某种协议类型下的组
        /// </summary>
        /// <param name="p"></param>
        /// <returns></returns>
        public DataTable GetAssociateGroup(int p)
        {
            try
            {
                U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // The parameter is the protocol type the groups are filtered by. Returns null on
                // failure.
                return ppsDataRepository.GetAssociateGroup(p);
            }
            catch
            {
                return null;
            }
        }

        public string SaveGroup(DataTable dt)
        {
            try
            {

                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获取所有的成员
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllMember()
        {
            try
            {
                U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Returns null on failure.
                return ppsDataRepository.GetAllMember();
            }
            catch
            {
                return null;
            }
        }

        
        public string SaveMember(DataTable dt)
        {
            try
            {
              
                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 根据成员ID，获取成员
        /// </summary>
        /// <param name="strId"></param>
        /// <returns></returns>
        public Member GetMemberByID(string strId)
        {
            try
            {
                // As in GetOrganization, the repository uses the base class path while the
                // existence check uses PathsManagement.DbFileFullPath.
                U4PPSDataRepository ppsDataHelp = new U4PPSDataRepository(DbFileFullPath);
                Member member = null;
                // A missing database file returns null without querying.
                if (!File.Exists(PathsManagement.DbFileFullPath)) return null;
                member = ppsDataHelp.GetMemberByID(strId);
                return member;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 保存组和成员之间的关联关系
        /// </summary>
        /// <param name="lstGroupMember"></param>
        /// <returns></returns>
        public String SaveGroupMember(List<GroupAndMembers> lstGroupMember)
        {
            try
            {
                U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Returns the repository's string result, or null when it throws.
                return ppsDataRepository.SaveGroupMember(lstGroupMember);
            }
            catch
            {
                return null;
            }            
        }


        public bool SaveGroupMember(ref string errMsg, DataTable dtMemberAddress, DataTable dtGroupAddress, List<GroupAndMembers> lstGroupMembers)
        {
            U4PPSDataRepository ppsDataRepository = null;
            try
            {
                ppsDataRepository = new U4PPSDataRepository(DbFileFullPath);
                // The repository may fill errMsg itself. An exception caught here returns false
                // and leaves errMsg as it was.
                return ppsDataRepository.SaveGroupMember(ref errMsg, dtMemberAddress, dtGroupAddress, lstGroupMembers);
            }
            catch
            {
                return false;
            }
        }

        public bool SaveGroupMember(ref string errMsg, DataTable dtMemberAddress, DataTable dtGroupAddress, DataTable dtDispatchAddress, List<GroupAndMembers> lstGroupMembers)
        {
            U4PPSDataRepository ppsDataRepository = null;
            try
            {
                ppsDataRepository = new U4PPSDataRepository(DbFileFullPath);
                // Same as the overload above, with dispatch addresses also passed to the
                // repository.
                return ppsDataRepository.SaveGroupMember(ref errMsg, dtMemberAddress, dtGroupAddress ,dtDispatchAddress, lstGroupMembers);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 获取所有的组地址
        /// </summary>
        /// <returns></returns>
        public List<GroupAddress> GetAllGroupAddress()
        {
            try
            {
                U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Returns null on failure.
                return ppsDataRepository.GetAllGroupAddress();
            }
            catch
            {
                return null;
            }           
        }

        /// <summary>
        /// 根据ID和协议类型来获取GroupAddress类
        /// </summary>
        /// <param name="GroupID"></param>
        /// <returns></returns>
        public GroupAddress GetGroupAddressByIDProtocolType(string GroupID, int intProtocoltype)
        {
            try
            {
                U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Looks up one group address by group ID and protocol type. Returns null on
                // failure.
                return ppsDataRepository.GetGroupAddressByIDProtocolType(GroupID, intProtocoltype);
            }
            catch
            {
                return null;
            }         
        }

        /// <summary>
        /// 获取所有的人员地址
        /// </summary>
        /// <returns></returns>
        public List<MemberAddress> GetAllMemberAddress()
        {
            try
            {
                U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Returns null on failure.
                return ppsDataRepository.GetAllMemberAddress();
            }
            catch
            {
                return null;
            }           
        }

        /// <summary>
        /// 获取所有的MyPagerID地址
        /// </summary>
        /// <returns></returns>
        public List<MemberAddress> GetMyPagerIDAddress()
        {
            try
            {
                U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Returns null on failure.
                return ppsDataRepository.GetMyPagerIDAddress();
            }
            catch
            {
                return null;
            }
        }

		public List<MemberAddress> GetAllDispatchIDAddress()
        {
            try
            {
                U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Returns null on failure.
                return ppsDataRepository.GetAllDispatchIDAddress();
            }
            catch
            {
                return null;
            } 
        }
        /// <summary>
        /// 查询当前组织构架中，所有使用的协议类型
        /// </summary>
        /// <returns></returns>
        public List<ProtocolType> GetUsedProtocolType()
        {
            U4PPSDataRepository osRepository = null;
            List<ProtocolType> usedProtocol = null;
            try
            {
                osRepository = new U4PPSDataRepository(DbFileFullPath);
                List<ProtocolSetting> protocalSetting = osRepository.GetProtocolSetting();
                // When no protocol settings exist, the result is null rather than an empty list.
                if (protocalSetting != null && protocalSetting.Count > 0)
                {
                    usedProtocol = new List<ProtocolType>();
                    
                    foreach (ProtocolSetting p in protocalSetting)
                    {
                        // Enum.Parse accepts either an enum name or a numeric string. A name that
                        // matches nothing throws, and the whole method then returns null.
                        ProtocolType type = (ProtocolType)Enum.Parse(typeof(ProtocolType), p.ProtocolType.ToString());
                        // Each protocol type appears once, in the order it is first seen.
                        if (!usedProtocol.Contains(type))
                        {
                            usedProtocol.Add(type);
                        }
                    
                    }
                }
            }
            catch
            {
                return null;
            }
            return usedProtocol;
        }

        public string GetModel()
        {
            try
            {
                U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Returns the stored model, or null on failure.
                return ppsDataRepository.GetModel();
            }
            catch (Exception ex)
            {
                return null;
            }
        }

        /// <summary>
        /// 修改G4中成员的Name属性值，需要在Rename成员名字的时候同步修改
        /// </summary>
        /// <param name="newUserName"></param>
        /// <param name="newUserDeviceID"></param>
        /// <returns></returns>
        public bool UpdateMemberNameForG4(string newUserName, string newUserDeviceID)
        {
            try
            {
                U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);               
                // Returns true whenever the repository call does not throw.
                ppsDataRepository.UpdateMemberNameForG4(newUserName, newUserDeviceID);

                return true;
            }
            catch (Exception ex)
            {
                return false;
            } 
        }

        public List<CustomAlertTone> GetCustomToneInfoList()
        {
            List<CustomAlertTone> customToneList = new List<CustomAlertTone>();
            U4PPSDataRepository repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            // There is no try block, so read failures reach the caller.
            customToneList = repository.GetCustomToneInfoList();
            
            //将缺失的关系添加到CustomToneList
            for (int i=33;i<97;i++)
            {
                if (!customToneList.Exists(a => a.ID == i))
                {
                    customToneList.Add(new CustomAlertTone() { ID = i, ToneAlias = "", SourceFileName = "", ToneFileName="" });
                }
            }

            return customToneList;
        }

        public bool SaveCustomTone(List<CustomAlertTone> list, ref string errorMsg)
        {
            try
            {
                U4PPSDataRepository repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // All rows are deleted and then the list is reinserted in one transaction, so the
                // list passed in becomes the complete set of custom tones.
                repository.BeginTransaction();

                repository.DeleteAllCustomAlertTone();

                for (int i = 0; i < list.Count; i++)
                {                    
                    repository.InsertCustomAlertTone(list[i]);                   
                }

                repository.CommitTransaction();
                return true;
            }
            catch (Exception ex)
            {
                // On an exception the method returns false without committing, and errorMsg is
                // left untouched.
                return false;
            }
        }

        public void ClearCustomTone(int p)
        {
        }

        public List<SaInfoEx> getSingleCHRxSaInfo(string CHGuid)
        {
            List<SaInfoEx> saLst = new List<SaInfoEx>();
            try
            {
                U4PPSDataRepository repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Returns the list for the given channel, or null on failure.
                saLst = repository.getSingleCHRxSaInfo(CHGuid);
            }
            catch (Exception ex)
            {
                return null;
            }

            return saLst;
        }

        public bool SaveSingleCHRxSaInfo(string CHGuid, List<SaInfoEx> saList)
        {
            bool bRet = false;
            try
            {
                U4PPSDataRepository repository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);

                // Passes the repository's result through. An exception gives false.
                bRet = repository.SaveSingleCHRxSaInfo(CHGuid, saList);
            }
            catch (Exception ex)
            {
                return false;
            }

            return bRet;
        }


        /// <summary>
        /// 获取我的PagerID
        /// </summary>
        /// <returns></returns>
        public DataTable GetMyPagerID()
        {
            try
            {
                U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Returns null on failure.
                return ppsDataRepository.GetMyPagerID();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获取调度台ID
        /// </summary>
        /// <returns></returns>
        public DataTable GetAllDispatchID()
        {
            try
            {
                U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Returns null on failure.
                return ppsDataRepository.GetAllDispatchID();
            }
            catch
            {
                return null;
            }
        }

        public DataTable GetSubGroupAlternativeList(List<int> subProtocolList)
        {
            try
            {
                U4PPSDataRepository ppsDataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Passes the list of sub-protocol values to the repository. Returns null on
                // failure.
                return ppsDataRepository.GetSubGroupAlternativeList(subProtocolList);
            }
            catch
            {
                return null;
            }
        }
    }
}
