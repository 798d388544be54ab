using System.Collections.Generic;
using PelsaVan.OrgData;
using PelsaVan.SignalingStandard;

namespace PelsaVan.Business
{
    /// <summary>
    /// define console biz.
    /// </summary>
    public interface IConsoleBiz
    {
        /// <summary>
        /// save console info
        /// </summary>
        bool Save(ConsoleSettingParam consoleEntity, OpCode opcode, ref string errMsg);


        /// <summary>
        /// delete a console record
        /// </summary>
        bool Delete(ConsoleSettingParam consoleEntity, ref string errMsg);

        /// <summary>
        /// validate  console radio no is already exist or not.
        /// </summary>
        /// <param name="consoleEntity">Updated console info.</param> 
        /// <returns>return true if console radio no exist, ortherwise false.</returns>
        bool IsExistSameRadioNo(ConsoleSettingParam consoleEntity);

        /// <summary>
        /// validate  console no is already exist or not.
        /// </summary>
        /// <param name="consoleEntity">Updated console info.</param>
        /// <returns>return true if console no exist, ortherwise false.</returns>
        bool IsExistSameConsoleNo(ConsoleSettingParam consoleEntity);

        #region console address
        /// <summary>
        /// Get all console address info 
        /// </summary>
        List<ConsoleAddress> GetAllConsoleAddress();

        /// <summary>
        /// Get all console info 
        /// </summary>
        List<ConsoleSettingParam> GetAllConsoleList();

        /// <summary>
        /// to save console address
        /// </summary>
        bool SaveConsoleAddress(List<ConsoleAddress> list, ref string errorMsg);
        #endregion
    }
}
