
/*
 * Exposes four GSM and GPRS settings as get and save pairs over U4PPSDataRepository: GSM function,
 * GSM status acknowledgement, GPRS function and GPRS receive timeout. Each method builds its own
 * repository on PathsManagement.DbFileFullPath outside its try block, so a failure to construct it
 * reaches the caller. Exceptions from the repository call itself become null for reads and false
 * for saves. Every save returns the repository's own boolean, so false covers both a reported
 * failure and a caught exception.
 */
using PelsaVan.OrgData;
using PelsaVan.FilePath;

namespace PelsaVan.Business
{
    /// <summary>
    /// GSM/GPRS设置业务类
    /// </summary>
    public class GsmGprsBiz : BizBaze, IGsmGprsBiz
    {
        /// <summary>
        /// 获得GSM功能设置
        /// </summary>
        /// <returns></returns>
        public GsmFunctionSetting GetGsmFunctionSetting()
        {
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                // The repository result is returned unchanged. Null can mean either a failed read
                // or that the repository returned nothing.
                return rep.GetGsmFunctionSetting();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获得是否开启GSM状态回应设置
        /// </summary>
        /// <returns></returns>
        public GsmStatusAckSetting GetGsmStatusAckSetting()
        {
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                // The repository result is returned unchanged. Null can mean either a failed read
                // or that the repository returned nothing.
                return rep.GetGsmStatusAckSetting();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获得GPRS功能设置
        /// </summary>
        /// <returns></returns>
        public GprsFunctionSetting GetGprsFunctionSetting()
        {
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                // The repository result is returned unchanged. Null can mean either a failed read
                // or that the repository returned nothing.
                return rep.GetGprsFunctionSetting();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获得GPRS接收超时设置
        /// </summary>
        /// <returns></returns>
        public GprsReceiveSetting GetGprsReceiveSetting()
        {
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                return rep.GetGprsReceiveSetting();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 保存GSM功能设置
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool SaveGsmFunctionSetting(GsmFunctionSetting entity)
        {
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                // The entity goes to the repository without a null check, so how a null entity is
                // handled depends on the repository.
                return rep.SaveGsmFunctionSetting(entity);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 保存GSM状态回应设置
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool SaveGsmStatusAckSetting(GsmStatusAckSetting entity)
        {
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                // The repository's boolean is returned as is. An exception also maps to false.
                return rep.SaveGsmStatusAckSetting(entity);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 保存Gprs功能设置
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool SaveGprsFunctionSetting(GprsFunctionSetting entity)
        {
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                // The repository's boolean is returned as is. An exception also maps to false.
                return rep.SaveGprsFunctionSetting(entity);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// 保存GPRS接收超时设置
        /// </summary>
        /// <param name="entity"></param>
        /// <returns></returns>
        public bool SaveGprsReceiveSetting(GprsReceiveSetting entity)
        {
            U4PPSDataRepository rep = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                // The entity goes to the repository unchecked. Its boolean, or false on an
                // exception, is the result.
                return rep.SaveGprsReceiveSetting(entity);
            }
            catch
            {
                return false;
            }
        }
    }
}
