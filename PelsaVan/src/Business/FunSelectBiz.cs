/*
 * Loads and saves function-selection data through U4PPSDataRepository on the database at
 * PathsManagement.DbFileFullPath. This covers the customer function list, user-customized function
 * lists and their member IDs, leader and member function lists, and external hardware, software
 * and system settings. Rely, partner and AOrB function lists come instead from BaseDataRepository,
 * which is constructed without a path. Each call creates its own repository, so nothing is shared
 * between calls. Reads return null on any exception and saves return false; only some saves copy
 * the exception message into their ref error string.
 */
using System;
using System.Collections.Generic;
using PelsaVan.ZoneData;
using PelsaVan.BusinessData;
using PelsaVan.FilePath;
using ValnoLia.U3.SQLite;
using System.Xml.Serialization;
using RenleVik;
using PelsaVan.OrgData;
using PelsaVan.DataRepository;

namespace PelsaVan.Business
{
    /// <summary>
    /// Implements IFunSelectBiz directly, without deriving from BizBaze as DevParamSettingBiz and
    /// FreqBiz do.
    /// </summary>
    public class FunSelectBiz : IFunSelectBiz
    {
        #region 功能选择

        #region User Custom
        public List<FunctionList> GetAllCustomerFunctionList()
        {
            // Starts as an empty list, so if construction or GetFunctionList throws, that empty
            // list is sorted and returned instead of null.
            List<FunctionList> allFunctions = new List<FunctionList>();
            try
            {
                string errMsg = "";
                U4PPSDataRepository dataReposition = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                allFunctions = dataReposition.GetFunctionList(ref errMsg);
            }
            catch
            {

            }
            // Sort orders the list with the default comparer for FunctionList before it is
            // returned.
            allFunctions.Sort();
            return allFunctions;
        }

        /// <summary>
        /// 包括定制菜单中的使用的memberid 也包括手咪的 
        /// </summary>
        /// <returns></returns>
        public List<string> GetAllMemberIDsOfCustomizedFunction(ref string errorMsg)
        {
            // errorMsg is never assigned here; a failure shows only as a null result.
            try
            {
                U4PPSDataRepository dataReposition = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return dataReposition.GetAllMemberIDsOfCustomizedFunction();
            }
            catch
            {
                return null;
            }
        }

        public List<CustomizedFunctionList> GetAllUserComtomizedFunctionList()
        {
            try
            {
                U4PPSDataRepository dataReposition = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return dataReposition.GetAllUserComtomizedFunctionList();
            }
            catch
            {
                return null;
            }
           
        }


        /// <summary>
        /// 保存功能列表
        /// </summary>
        /// <param name="allFunctions"></param>
        /// <param name="errorMsg"></param>
        /// <returns></returns>
        public bool SaveFunctionList(List<FunctionList> allFunctions, ref string errorMsg)
        {
            List<FunctionList> allCusFuns = new List<FunctionList>();
            try
            {
                U4PPSDataRepository dataReposition = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // The whole list is handed to UpdateFunctionList in one call, with no transaction
                // opened at this level; the exception text goes to errorMsg on failure.
                dataReposition.UpdateFunctionList(allFunctions);
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                return false;
            }
            return true;
        }



        #endregion

        #region System提示音量

        public ExternalHWSetting GetHWSettingEntity()
        {
            U4PPSDataRepository dataReposition = null;
            try
            {
                // The three getters for hardware, software and system settings share this pattern:
                // a new repository, one read, and null on any exception.
                dataReposition = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return dataReposition.GetHWSettingEntity();
            }
            catch
            {
                return null;
            }
        }

        public ExternalSWSetting GetSWSettingEntity()
        {
            U4PPSDataRepository dataReposition = null;
            try
            {
                dataReposition = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return dataReposition.GetSWSettingEntity();
            }
            catch
            {
                return null;
            }
        }

        public ExternalSystem GetSystemSettingEntity()
        {
            U4PPSDataRepository dataReposition = null;
            try
            {
                dataReposition = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return dataReposition.GetSystemSettingEntity();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// One of three Update overloads, for ExternalHWSetting, ExternalSWSetting and
        /// ExternalSystem; C# picks one by the argument's compile-time type, and each wraps a
        /// single repository Update in BeginTransaction and CommitTransaction.
        /// </summary>
        public bool Update(ExternalHWSetting hwsettingEntity, ref string errMsg)
        {
            U4PPSDataRepository dataReposition = null;
            try
            {
                dataReposition = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                dataReposition.BeginTransaction();
                dataReposition.Update(hwsettingEntity);
                dataReposition.CommitTransaction();
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
            finally
            {
                if (dataReposition != null)
                    dataReposition = null;
            }

            // Reached only when the commit completes; any failure has already returned false from
            // the catch.
            return true;
        }

        public bool Update(ExternalSWSetting swsettingEntity, ref string errMsg)
        {
            U4PPSDataRepository dataReposition = null;
            try
            {
                dataReposition = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                dataReposition.BeginTransaction();
                dataReposition.Update(swsettingEntity);
                dataReposition.CommitTransaction();
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
            finally
            {
                if (dataReposition != null)
                    dataReposition = null;
            }
            return true;
        }

        public bool Update(ExternalSystem systemsettingEntity, ref string errMsg)
        {
            U4PPSDataRepository dataReposition = null;
            try
            {
                dataReposition = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                dataReposition.BeginTransaction();
                dataReposition.Update(systemsettingEntity);
                dataReposition.CommitTransaction();
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
            finally
            {
                if (dataReposition != null)
                    dataReposition = null;
            }
            return true;
        }
        #endregion

        #region leader group and member group

        public List<FunctionList> GetLeaderFunctionList()
        {
            U4PPSDataRepository dataRepository = null;
            try
            {
                dataRepository  = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // The argument 1 selects the leader list. GetMemberFunctionList passes 2 to the
                // same repository method, and the two save methods pass the same 1 and 2 to
                // UpdateFunctionListOfLeaderOrMember.
                return dataRepository.GetLeaderMemberFunctionList(1);
            }
            catch (Exception)
            {
                return null;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }

        public List<FunctionList> GetMemberFunctionList()
        {
            U4PPSDataRepository dataRepository = null;
            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return dataRepository.GetLeaderMemberFunctionList(2);
            }
            catch (Exception)
            {
                return null;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }

        public bool SaveLeaderFunctionList(List<FunctionList> list, ref string errorMsg)
        {
            U4PPSDataRepository dataRepository = null;
            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // No transaction is opened here, and on failure errorMsg is left as passed in, so
                // only false reports the error.
                dataRepository.UpdateFunctionListOfLeaderOrMember(1, list);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }

        public bool SaveMemberFunctionList(List<FunctionList> list, ref string errorMsg)
        {
            U4PPSDataRepository dataRepository = null;
            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Same as SaveLeaderFunctionList but with 2 for the member list; errorMsg is
                // likewise left unchanged on failure.
                dataRepository.UpdateFunctionListOfLeaderOrMember(2, list);
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }

        public bool SaveUserCustomFunctionList(List<CustomizedFunctionList> list, ref string errorMsg)
        {
            U4PPSDataRepository dataRepository = null;
            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                dataRepository.BeginTransaction();
                // Deletes all stored user custom function lists, then inserts each entity in list
                // order and commits once at the end. An empty list commits only the delete, and a
                // null list throws and returns false.
                dataRepository.DeleteAllUserCustomFunctionList();
                foreach (CustomizedFunctionList entity in list)
                {
                    dataRepository.InsertUserCustomFunctionList(entity);
                }

                dataRepository.CommitTransaction();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }

        public bool SaveCustomizedFuntionMembers(List<string> allCustomizedMemberIDs, ref string errorMsg)
        {
            U4PPSDataRepository dataRepository = null;
            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                dataRepository.BeginTransaction();
                // Same replace-all pattern for customized function member IDs:
                // DeleteCustomizedFunMembers runs first, then one InsertCustomizedFunctionMember
                // per ID in list order, with duplicates in the input passed on as they are.
                dataRepository.DeleteCustomizedFunMembers();
                foreach (string id in allCustomizedMemberIDs)
                {
                   dataRepository.InsertCustomizedFunctionMember(id); 
                }

                dataRepository.CommitTransaction();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }
        #endregion

        #region 功能关联
        public List<RelyFunction> GetAllRelyFunction()
        {
            IBaseDataRepository dataRepository = null;
            try
            {
                // Uses BaseDataRepository through IBaseDataRepository instead of
                // U4PPSDataRepository, built without the database path; GetAllPartnerFunction and
                // GetAllAOrBFunction follow the same pattern.
                dataRepository = new BaseDataRepository();
                return dataRepository.GetAllRelyFunction();
            }
            catch (Exception)
            {
                return null;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }
        #endregion

        #region PartnerFunction
        public List<PartnerFunction> GetAllPartnerFunction()
        {
            IBaseDataRepository dataRepository = null;
            try
            {
                dataRepository = new BaseDataRepository();
                return dataRepository.GetAllPartnerFunction();
            }
            catch (Exception)
            {
                return null;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }
        #endregion
        public List<AOrBFunction> GetAllAOrBFunction()
        {
            IBaseDataRepository dataRepository = null;
            try
            {
                dataRepository = new BaseDataRepository();
                return dataRepository.GetAllAOrBFunction();
            }
            catch (Exception)
            {
                return null;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }
        #endregion
    }
}
