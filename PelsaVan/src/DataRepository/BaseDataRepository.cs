/*
 * Reads Data.db through the SQLite helpers of SQLiteDataRepository. Each lookup builds one SQL
 * statement, and ExcList or ExcFirst turn the rows into entities by matching column names to the
 * settable public properties of the same name. Integer ids are formatted straight into the text,
 * while text ids go through Sql and become quoted literals. InsertModelNumberInfo is the only
 * method here that writes.
 */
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
    /// The program's base data in Data.db: models, RF bands, functions and how they depend on
    /// each other, the business limits and the tone tables of the signaling library. Only the
    /// lookups that the program calls read it yet: the other members of IBaseDataRepository have
    /// no caller and throw NotImplementedException.
    /// </summary>
    public class BaseDataRepository : SQLiteDataRepository, IBaseDataRepository
    {
        /// <summary>
        /// Every read goes through PathsManagement.DbFile, which makes Data.db from Data.sql beside
        /// it when the file does not exist yet.
        /// </summary>
        public override string ConnString
        {
            get { return PathsManagement.GetDataDbPathFullName(); }
        }

        /// <summary>
        /// null for an unknown id.
        /// </summary>
        public type_Model GetModelById(int id)
        {
            // Only ID and ModelName are selected, so any other property of type_Model keeps the
            // value its constructor gives it.
            return ExcFirst<type_Model>(string.Format("select ID, ModelName from tabRadioModel where ID = {0};", id));
        }

        public List<U4FunctionEntity> GetAllFunctions()
        {
            // The alias is needed because columns map to properties by name: without it FunctionID
            // would stay 0. FucntionOnOff is spelled as in both the column and the property, so
            // renaming only one of them drops the value without an error.
            return ExcList<U4FunctionEntity>("select ID as FunctionID, FunctionName, FucntionOnOff, TypeID from tabU4Function order by ID;");
        }

        public BusinessOption GetBusinessOption()
        {
            // With no order by, SQLite does not guarantee which row comes first if the table holds
            // more than one.
            return ExcFirst<BusinessOption>("select * from tabBusinessOption;");
        }

        public List<U4FunctionType> GetAllFunctionType()
        {
            // A selected column with no property of the same name is skipped.
            return ExcList<U4FunctionType>("select * from tabU4FunctionType order by TypeID;");
        }

        public List<RFBandTypeInfo> GetAllRFBandTypes()
        {
            return ExcList<RFBandTypeInfo>("select * from tabRFBandType order by ID;");
        }

        public List<ModelNumberInfo> GetAllModelNumberInfo()
        {
            return ExcList<ModelNumberInfo>("select * from tabModelNumberInfo order by ID;");
        }

        public bool InsertModelNumberInfo(ModelNumberInfo model)
        {
            // InsertSql lists every settable public property of model, so tabModelNumberInfo needs
            // a column for each one or the insert fails. A bool goes in as 1 or 0 and an enum as
            // its number.
            return ExeNonQuery(InsertSql("tabModelNumberInfo", model));
        }

        #region 功能之间的关系
        /// <summary>
        /// These relation tables are read without order by, so the rows come in whatever order
        /// SQLite returns.
        /// </summary>
        public List<RelyFunction> GetAllRelyFunction()
        {
            return ExcList<RelyFunction>("select * from tabRelyFunction;");
        }

        public List<PartnerFunction> GetAllPartnerFunction()
        {
            return ExcList<PartnerFunction>("select * from tabPartnerFunction;");
        }

        public List<AOrBFunction> GetAllAOrBFunction()
        {
            return ExcList<AOrBFunction>("select * from tabAOrBFunction;");
        }
        #endregion

        #region 信令库的音调表
        public TwoToneFreqSets GetTwoToneFreqSets(string strId, ref string errorMsg)
        {
            // Sql quotes strId: "3" gives where ID = '3', and a quote inside the text is doubled.
            // A null strId gives ID = NULL, which matches no row, so the result is null.
            return ExcFirst<TwoToneFreqSets>(Sql("select * from tabTwoToneFreqSets where ID = {0};", strId));
        }

        public FiveToneFreqSets GetFiveToneFreqSets(string strId, ref string errorMsg)
        {
            return ExcFirst<FiveToneFreqSets>(Sql("select * from tabFiveToneFreqSets where ID = {0};", strId));
        }

        /// <summary>
        /// null for a table that is not there.
        /// </summary>
        public void GetFiveToneTable(string strId, out FiveTone fiveTone, out FiveToneRepeaterSetting fiveToneRptSet, ref string errorMsg)
        {
            // The two lookups are separate queries on the same id, so one of the two results may
            // be null while the other is not.
            fiveTone = ExcFirst<FiveTone>(Sql("select * from tabFiveToneSignaling where ID = {0};", strId));
            fiveToneRptSet = ExcFirst<FiveToneRepeaterSetting>(Sql("select * from tabFiveToneRepeaterSetting where ID = {0};", strId));
        }
        #endregion

        public List<PSysCategoryCode> AllPSysCategoryCode => throw new NotImplementedException();
        public List<PCategoryCode> AllPCategoryCode => throw new NotImplementedException();
        public List<PSeries> AllPSeries => throw new NotImplementedException();
        public List<HardwareCode> AllHwardwareCode => throw new NotImplementedException();
        public List<RFMaxPower> AllRFMaxPower => throw new NotImplementedException();
        public List<ProtocolCodeInfo> GetAllProtocolCodeInfo() => throw new NotImplementedException();
        public List<PCategoryCode> GetPCategoryCodeBySysCode(string SysCode) => throw new NotImplementedException();
        public List<PSeries> GetPSeriesBySysCodeAndCateCode(string SysCode, string CateCode) => throw new NotImplementedException();
        public List<NationCode> GetAllNationCode() => throw new NotImplementedException();
        public List<CustomerType> GetAllCustomerType() => throw new NotImplementedException();
        public List<CustomerLanguage> GetAllCustomerLanguage() => throw new NotImplementedException();
        public List<FunctionTypeForUser> GetAllFunctionTypeForUser() => throw new NotImplementedException();
        public List<FunctionForUser> GetAllFunctionForUser() => throw new NotImplementedException();
        public List<U4FunctionEntity> GetU4FunctionByTypeID(int TypeID) => throw new NotImplementedException();
        public List<U4FunctionEntity> GetU4FunctionByCustomerType(string CustomerType) => throw new NotImplementedException();
        public List<U4FunctionEntity> GetGeneralU4Function() => throw new NotImplementedException();
        public List<type_Model> GetModelList(ref string errorMsg) => throw new NotImplementedException();
        public List<TwoToneTable> GetAllTwoToneTable() => throw new NotImplementedException();
        public string GetSupportU3DBVersion() => throw new NotImplementedException();
        public List<CustomerSupport> GetCustomerSupport() => throw new NotImplementedException();
    }
}
