/*
 * Reads and writes the Bluetooth settings kept in the tabBleParamSetting table, opening a
 * repository on the shared database path for each call. Failures are swallowed: reading falls back
 * to a default object and saving reports false.
 */
using System;
using System.Data;
using PelsaVan.Business;
using PelsaVan.FilePath;
using PelsaVan.OrgData;

namespace PelsaVan.Business
{   
    /// <summary>
    /// BLE详细设置
    /// </summary>
    public class BLESetting
    {
        public int BlePair { get; set; }
        public int UserSettingAdvertiseStatus { get; set; }
        public string BleFwVer { get; set; }
        public string BleName { get; set; }
        public int BleAdvertiseTime { get; set; }
    }

    /// <summary>
    /// 蓝牙访问业务操作类
    /// </summary>
    public class BLEBiz
    {
        /// <summary>
        /// 读取BLE详细设置
        /// </summary>
        /// <returns>设置实体</returns>
        public BLESetting getBLESetting()
        {
            // Only the first row of the result is used. With no rows, or on any error, the
            // returned object keeps BleName empty, the integer fields at 0 and BleFwVer null.
            U4PPSDataRepository orgData = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            BLESetting setting = new BLESetting();
            setting.BleName = "";
            try
            {
                DataTable dt = orgData.ExcDataTable("Select * From tabBleParamSetting;");
                if(dt.Rows.Count > 0)
                {
                    setting.BlePair = Convert.ToInt32(dt.Rows[0]["BlePair"]);
                    setting.UserSettingAdvertiseStatus = Convert.ToInt32(dt.Rows[0]["UserSettingAdvertiseStatus"]);
                    setting.BleFwVer = dt.Rows[0]["BleFwVer"].ToString();
                    setting.BleName = dt.Rows[0]["BleName"].ToString();
                    setting.BleAdvertiseTime = Convert.ToInt32(dt.Rows[0]["BleAdvertiseTime"]);
                }
            }
            catch (Exception)
            {
            }
            return setting;
        }

        /// <summary>
        /// 保存BLE设置（名称）
        /// </summary>
        /// <param name="BLEName"></param>
        /// <returns></returns>
        public bool saveBLESetting(string BLEName)
        {
            U4PPSDataRepository orgData = new U4PPSDataRepository(PathsManagement.DbFileFullPath);          

            try
            {
                // Single quotes in the name are doubled so the text stays inside one SQL string
                // literal; for example a'b is written as a''b. The statement has no WHERE clause,
                // so BleName is set on every row of the table.
                orgData.ExeNonQuery(string.Format("Update tabBleParamSetting Set BleName = '{0}'", BLEName.Replace("'", "''")));
            }
            catch (Exception)
            {
                return false;
            }
            return true;
        }
    }
}
