using System;
using System.Collections.Generic;
using PelsaVan.BaseData;
using PelsaVan.BusinessData;
using PelsaVan.FilePath;
using PelsaVan.OrgData;
using PelsaVan.SignalingStandard;

namespace PelsaVan.DataRepository
{
    /// <summary>
    /// The program's base data in Data.db: models, functions and the business limits. Only the
    /// lookups that the program calls read it yet: the other members of IBaseDataRepository have
    /// no caller and throw NotImplementedException.
    /// </summary>
    public class BaseDataRepository : SQLiteDataRepository, IBaseDataRepository
    {
        public override string ConnString
        {
            get { return PathsManagement.GetDataDbPathFullName(); }
        }

        /// <summary>
        /// null for an unknown id.
        /// </summary>
        public type_Model GetModelById(int id)
        {
            return ExcFirst<type_Model>(string.Format("select ID, ModelName from tabRadioModel where ID = {0};", id));
        }

        public List<U4FunctionEntity> GetAllFunctions()
        {
            return ExcList<U4FunctionEntity>("select ID from tabU4Function order by ID;");
        }

        public BusinessOption GetBusinessOption()
        {
            return ExcFirst<BusinessOption>("select * from tabBusinessOption;");
        }

        public List<PSysCategoryCode> AllPSysCategoryCode => throw new NotImplementedException();
        public List<PCategoryCode> AllPCategoryCode => throw new NotImplementedException();
        public List<PSeries> AllPSeries => throw new NotImplementedException();
        public List<HardwareCode> AllHwardwareCode => throw new NotImplementedException();
        public List<RFMaxPower> AllRFMaxPower => throw new NotImplementedException();
        public List<RFBandTypeInfo> GetAllRFBandTypes() => throw new NotImplementedException();
        public List<ProtocolCodeInfo> GetAllProtocolCodeInfo() => throw new NotImplementedException();
        public List<PCategoryCode> GetPCategoryCodeBySysCode(string SysCode) => throw new NotImplementedException();
        public List<PSeries> GetPSeriesBySysCodeAndCateCode(string SysCode, string CateCode) => throw new NotImplementedException();
        public List<NationCode> GetAllNationCode() => throw new NotImplementedException();
        public List<CustomerType> GetAllCustomerType() => throw new NotImplementedException();
        public List<CustomerLanguage> GetAllCustomerLanguage() => throw new NotImplementedException();
        public List<U4FunctionType> GetAllFunctionType() => throw new NotImplementedException();
        public List<FunctionTypeForUser> GetAllFunctionTypeForUser() => throw new NotImplementedException();
        public List<FunctionForUser> GetAllFunctionForUser() => throw new NotImplementedException();
        public List<U4FunctionEntity> GetU4FunctionByTypeID(int TypeID) => throw new NotImplementedException();
        public List<U4FunctionEntity> GetU4FunctionByCustomerType(string CustomerType) => throw new NotImplementedException();
        public List<U4FunctionEntity> GetGeneralU4Function() => throw new NotImplementedException();
        public List<type_Model> GetModelList(ref string errorMsg) => throw new NotImplementedException();
        public List<ModelNumberInfo> GetAllModelNumberInfo() => throw new NotImplementedException();
        public List<RelyFunction> GetAllRelyFunction() => throw new NotImplementedException();
        public List<PartnerFunction> GetAllPartnerFunction() => throw new NotImplementedException();
        public List<AOrBFunction> GetAllAOrBFunction() => throw new NotImplementedException();
        public List<TwoToneTable> GetAllTwoToneTable() => throw new NotImplementedException();
        public string GetSupportU3DBVersion() => throw new NotImplementedException();
        public List<CustomerSupport> GetCustomerSupport() => throw new NotImplementedException();
        public TwoToneFreqSets GetTwoToneFreqSets(string strId, ref string errorMsg) => throw new NotImplementedException();
        public FiveToneFreqSets GetFiveToneFreqSets(string strId, ref string errorMsg) => throw new NotImplementedException();
        public void GetFiveToneTable(string strId, out FiveTone fiveTone, out FiveToneRepeaterSetting fiveToneRptSet, ref string errorMsg) => throw new NotImplementedException();
    }
}
