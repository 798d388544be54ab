/*
 * Get and save pairs for four GSM and GPRS settings entities; it does not extend IBizBase, and
 * none of its saves has an error-message parameter.
 */
using PelsaVan.OrgData;

namespace PelsaVan.Business
{
    /// <summary>
    /// Define GsmGprs IBiz class.
    /// </summary>
    public interface IGsmGprsBiz
    {
        #region Class GsmFunctionSetting
        /// <summary>
        /// Get GsmFunctionSetting.
        /// </summary>
        GsmFunctionSetting GetGsmFunctionSetting();

        /// <summary>
        /// The bool alone signals the result; no ref error message is filled, unlike most other
        /// saves in these interfaces.
        /// </summary>
        bool SaveGsmFunctionSetting(GsmFunctionSetting entity);
        #endregion

        #region Class  GsmStatusAckSetting
        /// <summary> 
        /// Get  GsmStatusAckSetting.
        /// </summary> 
        GsmStatusAckSetting GetGsmStatusAckSetting();

        bool SaveGsmStatusAckSetting(GsmStatusAckSetting entity);
        #endregion

        #region Class GprsFunctionSetting
        /// <summary>
        /// Get GprsFunctionSetting.
        /// </summary>
        GprsFunctionSetting GetGprsFunctionSetting();
        
        bool SaveGprsFunctionSetting(GprsFunctionSetting entity);
        #endregion

        #region Class GprsReceiveSetting
        GprsReceiveSetting GetGprsReceiveSetting();

        /// <summary>
        /// The receive settings follow the same get and save pair as the three settings above.
        /// </summary>
        bool SaveGprsReceiveSetting(GprsReceiveSetting entity);
        #endregion
    }
}
