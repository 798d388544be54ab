/*
 * Answers whether a function or a hardware feature is enabled by reading the database at
 * PathsManagement.DbFileFullPath. Functions are checked through the stored function list and
 * hardware through the product hardware code string, and both checks answer false whenever data is
 * missing or any exception occurs.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using PelsaVan.FilePath;
using PelsaVan.BusinessData;
using ValnoLia.U3.SQLite;
using System.Data;

namespace PelsaVan.Business
{
    public class FunctionEnableBiz
    {
        public bool FunctionIsEnable(U4Function function)
        {
            bool isEnable = true;
            string errMsg = "";
            try
            {
                U4PPSDataRepository dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                List<FunctionList> allFunctions = dataRepository.GetFunctionList(ref errMsg);
                if (allFunctions == null) return false;
                // The enum value is cast to int and matched against FunctionID. A found entry
                // counts as enabled unless Enable is 0: Enable 1 gives true, Enable 0 gives false,
                // and an ID not in the list gives false.
                FunctionList theFun = allFunctions.Find(f => f.FunctionID == (int)function);
                if (theFun == null) return false;
                if (theFun.Enable == 0)
                {
                    isEnable = false;
                }
            }
            catch
            {
                return false;
            }
            return isEnable;
        }

        public bool ProductIsEnable(ProductHardwareCode code)
        {
            bool isEnable =true;
            try
            {
                SQLiteDataBase db = new SQLiteDataBase(PathsManagement.DbFileFullPath);

                string sql = string.Format("select * from tabMfgProductCode;");
                DataTable dt = db.ExcDataTable(sql, "");
                if (dt == null || dt.Rows.Count <= 0) return false;
                // Only the first row's ProductHardwareCode is used, and letters are compared after
                // ToUpper, so a stored code of cg enables Camera and GPSEngine but not BlueTooth.
                // Any other ProductHardwareCode value falls through the switch and keeps isEnable
                // true.
                string hardwareCode = dt.Rows[0]["ProductHardwareCode"].ToString();
                switch (code)
                {
                    case ProductHardwareCode.Camera:
                        if (!hardwareCode.ToUpper().Contains("C")) isEnable = false;
                        break;
                    case ProductHardwareCode.GPSEngine:
                        if (!hardwareCode.ToUpper().Contains("G")) isEnable = false;
                        break;
                    case ProductHardwareCode.BlueTooth:
                        if (!hardwareCode.ToUpper().Contains("B")) isEnable = false;
                        break;
                }
            }
            catch 
            {
                return false;
            }
            return isEnable;
        }
    }
}
