using System.Collections.Generic;
using PelsaVan.BusinessData;
using PelsaVan.OrgData;

namespace PelsaVan.Business
{
    /// <summary>
    /// Define FunSelect  UI class.
    /// </summary>
    public interface IFunSelectBiz
    {
        #region Class ExternalSetting
        /// <summary>
        /// Get external Hardware setting 
        /// </summary>
        ExternalHWSetting GetHWSettingEntity();

        /// <summary>
        /// Get external Software setting 
        /// </summary>
        ExternalSWSetting GetSWSettingEntity();

        /// <summary>
        /// Get external system setting 
        /// </summary>
        ExternalSystem GetSystemSettingEntity();
        
        /// <summary>
        /// The three Update overloads are chosen by the type of the settings entity passed in.
        /// </summary>
        bool Update(ExternalHWSetting hwsettingEntity, ref string errMsg);

        bool Update(ExternalSWSetting swsettingEntity, ref string errMsg);

        bool Update(ExternalSystem systemsettingEntity, ref string errMsg);

        #endregion

        #region class FunctionList
        /// <summary>
        /// Get all of FunctionList.
        /// </summary>
        List<FunctionList> GetAllCustomerFunctionList();

        /// <summary>
        /// Replaces the whole customer function list and reports failure text through errorMsg.
        /// </summary>
        bool SaveFunctionList(List<FunctionList> allFunctions, ref string errorMsg);

        List<FunctionList> GetLeaderFunctionList();

        List<FunctionList> GetMemberFunctionList();

        /// <summary>
        /// Leader and member function lists are stored separately, each with its own getter and
        /// saver.
        /// </summary>
        bool SaveLeaderFunctionList(List<FunctionList> list, ref string errorMsg);

        bool SaveMemberFunctionList(List<FunctionList> list, ref string errorMsg);
        #endregion

        #region Class CustomizedFunctionList
        /// <summary>
        /// Get all CustomizedFunctionList
        /// </summary>
        List<CustomizedFunctionList> GetAllUserComtomizedFunctionList();

        bool SaveUserCustomFunctionList(List<CustomizedFunctionList> list, ref string errorMsg);

        /// <summary>
        /// Returns member IDs only, with failure text in errorMsg.
        /// </summary>
        List<string> GetAllMemberIDsOfCustomizedFunction(ref string errorMsg);

        /// <summary>
        /// Takes the full set of member IDs for customized functions, replacing the previous set.
        /// </summary>
        bool SaveCustomizedFuntionMembers(List<string> allCustomizedMemberIDs, ref string errorMsg);
        #endregion

        /// <summary>
        /// Get all function and its rely funcation 
        /// </summary>
        /// <returns>list of RelyFunction Entity</returns>
        List<RelyFunction> GetAllRelyFunction();

        /// <summary>
        /// Get all function and its partner funcation 
        /// </summary>
        /// <returns>list of PartnerFunction Entity</returns>
        List<PartnerFunction> GetAllPartnerFunction();

        /// <summary>
        /// Get all function and its mutex funcation 
        /// </summary>
        /// <returns>list of AOrBFunction Entity</returns>
        List<AOrBFunction> GetAllAOrBFunction();
    }
}
