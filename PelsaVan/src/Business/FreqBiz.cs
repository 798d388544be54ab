/*
 * Exposes channel and frequency data through U4PPSDataRepository on the database at
 * PathsManagement.DbFileFullPath, mostly as DataTable objects. The data covers conventional
 * channels, P25 trunking systems with their control channels and sites, and knob tables. Each
 * method builds a fresh repository and passes the result straight through, turning any exception
 * into null for reads and false for saves. Only GetP25TControlCHOfTrunkingSystem does work of its
 * own: it filters the full control-channel table down to one trunking system.
 */
using System;
using System.Linq;
using ValnoLia.U3.SQLite;
using System.Windows.Forms;
using System.Data;
using PelsaVan;
using PelsaVan.BusinessData;
using PelsaVan.FilePath;
using RenleVik;
using PelsaVan.OrgData;
using PelsaVan.ZoneData;
using System.Xml.Serialization;
using PelsaVan.SignalingStandard;

namespace PelsaVan.Business
{
    /// <summary>
    /// Extends BizBaze and implements IFreqBiz; it declares no fields, so calls share no state.
    /// </summary>
    public class FreqBiz : BizBaze, IFreqBiz
    {
        #region 常规信道相关

        /// <summary>
        /// 获取常规信道数据表
        /// </summary>
        /// <returns>常规信道数据表</returns>
        public DataTable GetConvFreq()
        {
            try
            {
                // A new repository per call; any exception, including one from construction,
                // becomes null.
                U4PPSDataRepository dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return dataRepository.GetConvFreq();
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// 批量保存常规信道数据表
        /// </summary>
        /// <param name="dt">数据表</param>
        /// <returns></returns>
        public bool SaveConvFreq(DataTable dt)
        {
            try
            {
                U4PPSDataRepository dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);

                // Returns the repository's own result, so false covers both a save the repository
                // reported as failed and a caught exception.
                return dataRepository.SaveConvFreq(dt);
            }
            catch
            {
                return false;
            }
        }
        #endregion

        #region P25信令信道

        public DataTable GetP25TrunkingSystem()
        {
            try
            {
                U4PPSDataRepository dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return dataRepository.GetP25TrunkingSystem();
            }
            catch
            {
                return null;
            }
        }


        public DataTable GetP25TControlCH()
        {
            try
            {
                U4PPSDataRepository dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return dataRepository.GetP25TControlCH();
            }
            catch
            {
                return null;
            }
        }


        public DataTable GetP25TControlCHOfTrunkingSystem(string p25TrunkingID)
        {
            DataTable returnDt = null;
            try
            {
                U4PPSDataRepository dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Loads every control channel and filters in memory, rather than asking the
                // repository for a single trunking system.
                DataTable dt = dataRepository.GetP25TControlCH();
                // When the loaded table is null or has no rows, returnDt stays null, so an empty
                // source gives the caller null rather than an empty table.
                if (dt != null && dt.Rows.Count > 0)
                {
                    // Clone copies only the schema, giving an empty table with the same columns
                    // into which ImportRow can copy the matching rows.
                    returnDt = dt.Clone();
                    // Single quotes in the ID are doubled so it stays one string literal in the
                    // Select filter, and a null ID is treated as empty, matching only rows whose
                    // P25TrunkingID is the empty string. For example, the ID A'1 becomes the
                    // filter P25TrunkingID='A''1'.
                    DataRow[] filterRows = dt.Select(string.Format("P25TrunkingID='{0}'", (p25TrunkingID ?? string.Empty).Replace("'", "''")));
                    foreach (DataRow dr in filterRows)
                    {
                        returnDt.ImportRow(dr);
                    }
                }

                return returnDt;
            }
            catch
            {
                return null;
            }
        }


        public bool SaveP25TAndControlCH(DataTable dtP25T, DataTable dtP25TControlCH)
        {
            try
            {
                U4PPSDataRepository dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Passes on the repository's bool, unlike the three-table overload below.
                return dataRepository.SaveP25TAndControlCH(dtP25T, dtP25TControlCH);
            }
            catch
            {
                return false;
            }
        }

        public ConventionalFreq GetConFreqById(string strId)
        {
            try
            {
                U4PPSDataRepository dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return dataRepository.GetConFreqById(strId);
            }
            catch
            {
                return null;
            }
        }


        public P25TrunkingSystem GetP25TrunkingById(string strId)
        {
            try
            {
                U4PPSDataRepository dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return dataRepository.GetP25TrunkingById(strId);
            }
            catch
            {
                return null;
            }
        }

        public DataTable GetSingleConvCHKnobByFreqID(string FreqID)
        {
            try
            {
                U4PPSDataRepository dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return dataRepository.GetSingleConvCHKnobByFreqID(FreqID);
            }
            catch
            {
                return null;
            }
        }

        public DataTable GetAdvancedConvCHKnobByFreqID(string FreqID)
        {
            try
            {
                U4PPSDataRepository dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return dataRepository.GetAdvancedConvCHKnobByFreqID(FreqID);
            }
            catch
            {
                return null;
            }
        }


        public DataTable GetP25TrunkingSystemKnobByP25ID(string P25TrunkingID)
        {
            try
            {
                U4PPSDataRepository dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return dataRepository.GetP25TrunkingSystemKnobByP25ID(P25TrunkingID);
            }
            catch
            {
                return null;
            }
        }


        public DataTable GetP25TrunkingSite()
        {
            try
            {
                U4PPSDataRepository dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return dataRepository.GetP25TrunkingSite();
            }
            catch
            {
                return null;
            }
        }


        public DataTable GetP25TrunkingSiteOfTrunkingSystem(string p25TrunkingID)
        {
            try
            {
                U4PPSDataRepository dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return dataRepository.GetP25TrunkingSiteOfTrunkingSystem(p25TrunkingID);
            }
            catch
            {
                return null;
            }
        }


        public bool SaveP25TAndControlCH(DataTable dtP25T, DataTable dtP25TControlCH, DataTable dtP25TrunkingSite)
        {
            try
            {
                U4PPSDataRepository dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // The repository's outcome is not inspected here, so true means only that the call
                // finished without throwing.
                dataRepository.SaveP25TAndControlCH(dtP25T, dtP25TControlCH, dtP25TrunkingSite);
                return true;
            }
            catch
            {
                return false;
            }
        }
        #endregion

    }
}
