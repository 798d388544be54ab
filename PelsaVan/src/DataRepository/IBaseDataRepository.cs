/*
 * Declares a read-only lookup contract over base and business reference tables, from RF bands and
 * protocol codes through customer types, function lists, models and tone signaling standards.
 * Every member is a getter, and none of them saves. Some tables are exposed as properties and
 * others as parameterless methods, so callers need to use whichever form each one has. The code
 * tables nest as system code, then category code, then series, with a filter for each level. A few
 * members report failure through a ref errorMsg string.
 */
using System;
using System.Collections.Generic;
using PelsaVan.BaseData;
using PelsaVan.BusinessData;
using PelsaVan.OrgData;
using PelsaVan.SignalingStandard;

namespace PelsaVan.DataRepository
{
    /// <summary>
    /// Inherits ConnString from IDataRepository, so every implementation also exposes its
    /// connection string.
    /// </summary>
    public interface IBaseDataRepository : IDataRepository
    {
        #region BaseInfo的Table

        #region RF Band Type
        List<RFBandTypeInfo> GetAllRFBandTypes();
        #endregion

        #region 通讯协议码
        List<ProtocolCodeInfo> GetAllProtocolCodeInfo();
        #endregion

        #region BaseInfo 一级Code码
        List<PSysCategoryCode> AllPSysCategoryCode { get; }
        #endregion

        #region 终端类型
        List<PCategoryCode> AllPCategoryCode { get; }

        /// <summary>
        /// Filter form of AllPCategoryCode, keyed by one system code string.
        /// </summary>
        List<PCategoryCode> GetPCategoryCodeBySysCode(string SysCode);
        #endregion

        #region 产品系列码
        List<PSeries> AllPSeries { get; }

        /// <summary>
        /// Needs both the system code and the category code, because series sit one level below
        /// categories; this is the filter form of AllPSeries.
        /// </summary>
        List<PSeries> GetPSeriesBySysCodeAndCateCode(string SysCode, string CateCode);
        #endregion

        #region 硬件配置
        List<HardwareCode> AllHwardwareCode { get; }
        #endregion

        #region 发射功率
        List<RFMaxPower> AllRFMaxPower { get; }
        #endregion

        #region NationCode码
        List<NationCode> GetAllNationCode();
        #endregion

        #region Customer类型
        List<CustomerType> GetAllCustomerType();
        #endregion

        #region Customer语言
        List<CustomerLanguage> GetAllCustomerLanguage();
        #endregion

        #endregion

        #region BusinessInfo的Table
        #region 全功能列表
        List<U4FunctionType> GetAllFunctionType();
        List<FunctionTypeForUser> GetAllFunctionTypeForUser();
        List<FunctionForUser> GetAllFunctionForUser();
        /// <summary>
        /// The three filter methods here take a function type ID, a customer type string, or
        /// nothing for the general set; GetAllFunctions returns the list with no filter.
        /// </summary>
        List<U4FunctionEntity> GetU4FunctionByTypeID(int TypeID);
        List<U4FunctionEntity> GetU4FunctionByCustomerType(string CustomerType);
        List<U4FunctionEntity> GetGeneralU4Function();
        List<U4FunctionEntity> GetAllFunctions();
        #endregion

        #region 型号随动

        /// <summary>
        /// 获取型号列表
        /// </summary>
        /// <param name="errorMsg">错误信息</param>
        /// <returns></returns>
        List<type_Model> GetModelList(ref string errorMsg);
        /// <summary>
        /// 获取制定型号ID的型号记录
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        type_Model GetModelById(int id);

        List<ModelNumberInfo> GetAllModelNumberInfo();
        #endregion

        #region 依存功能
        List<RelyFunction> GetAllRelyFunction();
        #endregion

        #region 关联功能
        List<PartnerFunction> GetAllPartnerFunction();
        #endregion

        #region AOrB功能
        List<AOrBFunction> GetAllAOrBFunction();
        #endregion

        #region 2tone表
        List<TwoToneTable> GetAllTwoToneTable();
        #endregion

        #region 获取支持的BSS版本
        string GetSupportU3DBVersion();
        #endregion

        #region AfterSales
        /// <summary>
        /// Has the same signature as IBbsDataRepository.GetCustomerSupport, so a class that
        /// implements both interfaces can satisfy the two with one method.
        /// </summary>
        List<CustomerSupport> GetCustomerSupport();
        #endregion

        #region BusinessOption
        BusinessOption GetBusinessOption();
        #endregion

        #region 双音频信令标准
        /// <summary>
        /// 获取双音频信令标准
        /// </summary>
        /// <param name="strId">双音频信令标准表ID</param>
        /// <param name="errorMsg">错误信息</param>
        /// <returns></returns>
        TwoToneFreqSets GetTwoToneFreqSets(string strId, ref string errorMsg);
        #endregion

        #region 五音频信令标准
        /// <summary>
        /// 获取五音频信令标准
        /// </summary>
        /// <param name="strId">五音频信令标准表ID</param>
        /// <param name="errorMsg">错误信息</param>
        /// <returns></returns>
        FiveToneFreqSets GetFiveToneFreqSets(string strId, ref string errorMsg);
        /// <summary>
        /// Delivers two results through out parameters, which C# requires the implementation to
        /// assign before it returns normally; errorMsg is ref, so the caller must initialise it
        /// first.
        /// </summary>
        void GetFiveToneTable(string strId, out FiveTone fiveTone, out FiveToneRepeaterSetting fiveToneRptSet, ref string errorMsg);
        #endregion

        #endregion
    }
}
