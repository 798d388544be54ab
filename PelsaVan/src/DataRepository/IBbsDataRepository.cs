/*
 * Read and write contract for BSS parameters: UI names per model, the customer, protocol, vocoder
 * and appearance set, the function list, the business option and power levels; saves report
 * success as a bool.
 */
using System.Collections.Generic;
using PelsaVan.BusinessData;

namespace PelsaVan.DataRepository
{
    public interface IBbsDataRepository : IDataRepository
    {
        #region UINameMenuTable
        Dictionary<int, string> GetUINameByModelID(int ModelID);
        #endregion

        #region CustomerTable
        bool SaveBssParameters(Customer customer, ProductProtocol productProtocol, VoiceCallVocoderSetting vocoderSetting, ProductAppearance prodAppearance);

        /// <summary>
        /// Returns through out parameters the same four objects that SaveBssParameters accepts, so
        /// the pair round-trips one parameter set.
        /// </summary>
        void GetBssParameters(out Customer customer, out ProductProtocol productProtocol, out VoiceCallVocoderSetting vocoderSetting, out ProductAppearance prodAppearance);

        #endregion

        #region FunctionList
        List<FunctionList> GetFunctionList();

        bool SaveFunctionList(List<FunctionList> functionList);
        #endregion

        #region BusinessOption
        bool SaveBusinessOption(BusinessOption entity);
        #endregion

        #region PowerLevel
        List<PowerLevel> GetPowerLevel();
        #endregion

        #region AfterSales
        List<CustomerSupport> GetCustomerSupport();
        #endregion
    }
}
