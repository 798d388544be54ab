/*
 * Business facade for signaling (protocol) data. Most methods open a new U4PPSDataRepository on
 * PathsManagement.DbFileFullPath. The base-configuration lookups open a new BaseDataRepository.
 * Each forwards one call and turns any exception into null, false, ProtocolType.None or null out
 * values, so callers cannot tell a failure from an empty result. Detail lookups pass the shared
 * errorMsg field by ref, and nothing here reads it back. GetProtocolTypeByID and
 * GetProtocolSettingByType filter the list from GetProtocolSetting in memory, so each call reloads
 * every setting from the database.
 */
using System.Collections.Generic;
using PelsaVan.FilePath;
using PelsaVan.OrgData;
using System.Data;
using PelsaVan.DataRepository;
using PelsaVan.BaseData;
using PelsaVan.SignalingStandard;

namespace PelsaVan.Business
{
    public class ProtocolBiz : BizBaze, IProtocolBiz
    {
        public ProtocolMode GetProtocolMode()
        {
            try
            {
                // A repository is created per call and the path is read at call time, so a change
                // of the current database file takes effect on the next call.
                U4PPSDataRepository uU4PPSReposit = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return uU4PPSReposit.GetProtocolMode();
            }
            catch
            {
                // Null means either an exception or a null result from the repository.
                return null;
            }
        }

        public List<ProtocolSetting> GetProtocolSetting()
        {
            try
            {
                U4PPSDataRepository uU4PPSReposit = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Returns the full settings list that the type lookups below filter.
                return uU4PPSReposit.GetProtocolSetting();
            }
            catch
            {
                return null;
            }
        }

        public bool SaveProtocol(AllProtocolParam allProtocolParam)
        {
            try
            {
                U4PPSDataRepository uU4PPSReposit = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // An exception is reported as false, the same as a failed save returned by the
                // repository.
                return uU4PPSReposit.SaveProtocol(allProtocolParam);
            }
            catch
            {
                return false;
            }
        }

        #region 查找相关信令部分

        public TwoTone GetTwoTone(string ID)
        {
            try
            {
                U4PPSDataRepository uU4PPSReposit = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // The ID is passed unchanged, and the repository may write a message into
                // errorMsg.
                return uU4PPSReposit.GetTwoToneSignaling(ID, ref errorMsg);
            }
            catch
            {
                return null;
            }
        }

        public FiveTone GetFiveTone(string ID)
        {
            try
            {
                U4PPSDataRepository uU4PPSReposit = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return uU4PPSReposit.GetFiveToneSignaling(ID, ref errorMsg);
            }
            catch
            {
                return null;
            }
        }

        public DMR GetDMR(string ID)
        {
            try
            {
                U4PPSDataRepository uU4PPSReposit = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Same pattern as the other detail lookups: one repository call against the
                // current database, with null on any exception.
                return uU4PPSReposit.GetDMRSignaling(ID, ref errorMsg);
            }
            catch
            {
                return null;
            }
        }

        public DMRRepeater GetDMRRepeater(string ID)
        {
            try
            {
                U4PPSDataRepository uU4PPSReposit = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return uU4PPSReposit.GetDMRRepeaterSetting(ID, ref errorMsg);
            }
            catch
            {
                return null;
            }
        }

        public MDCUDC GetMDCUDC(string ID)
        {
            try
            {
                U4PPSDataRepository uU4PPSReposit = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return uU4PPSReposit.GetMDCUDCSignaling(ID, ref errorMsg);
            }
            catch
            {
                return null;
            }
        }

        public P25 GetP25(string ID)
        {
            try
            {
                U4PPSDataRepository uU4PPSReposit = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // The P25 and P25T lookups use separate repository methods for the same ID string.
                return uU4PPSReposit.GetP25Signaling(ID, ref errorMsg);
            }
            catch
            {
                return null;
            }
        }

        public P25T GetP25T(string ID)
        {
            try
            {
                U4PPSDataRepository uU4PPSReposit = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return uU4PPSReposit.GetP25TSignaling(ID, ref errorMsg);
            }
            catch
            {
                return null;
            }
        }

        public FiveToneRepeaterSetting GetFiveToneRepeaterSetting(string ID)
        {
            try
            {
                U4PPSDataRepository uU4PPSReposit = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return uU4PPSReposit.GetFiveToneRepeaterSetting(ID, ref errorMsg);
            }
            catch
            {
                return null;
            }
        }

        public MDCRepeater GetMDCRepeater(string ID)
        {
            try
            {
                U4PPSDataRepository uU4PPSReposit = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return uU4PPSReposit.GetMDCRepeaterSetting(ID, ref errorMsg);
            }
            catch
            {
                return null;
            }
        }

        public FiveToneFreqSets GetFiveToneFreqSets(string freqSetID)
        {
            try
            {
                U4PPSDataRepository uU4PPSReposit = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // freqSetID selects a frequency set in the current profile database.
                // GetFiveToneFreqSetsFromBaseConfig reads the base configuration instead.
                return uU4PPSReposit.GetFiveToneFreqSets(freqSetID, ref errorMsg);
            }
            catch
            {
                return null;
            }
        }
        #endregion

        #region 从基础配置Diag库中获得信令表

        /// <summary>
        /// 依据表格ID从信令库中获得2Tone表格。
        /// </summary>
        /// <param name="ID">表格ID</param>
        /// <returns>TwoToneFreqSets表格</returns>
        public TwoToneFreqSets GetTwoToneFreqSetsFromBaseConfig(int ID)
        {
            try
            {
                IBaseDataRepository iBaseReposit = new BaseDataRepository();
                // The integer ID is converted to its decimal string because the base repository
                // takes string IDs, for example 3 becomes "3".
                return iBaseReposit.GetTwoToneFreqSets(ID.ToString(),ref errorMsg);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 依据表格ID从信令库中获得5Tone表格的频点集。
        /// </summary>
        /// <param name="ID">表格ID</param>
        /// <returns>FiveToneFreqSets表格</returns>
        public FiveToneFreqSets GetFiveToneFreqSetsFromBaseConfig(int ID)
        {
            try
            {
                IBaseDataRepository iBaseReposit = new BaseDataRepository();
                return iBaseReposit.GetFiveToneFreqSets(ID.ToString(), ref errorMsg);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 依据表格ID从信令库中获得FiveTone和FiveToneRepeater配置表格。
        /// </summary>
        /// <param name="ID">表格ID</param>
        /// <returns>FiveTone和FiveToneRepeater表格</returns>
        public void GetFiveToneTableFromBaseConfig(int ID, out FiveTone fiveTone, out FiveToneRepeaterSetting fiveToneRptSet)
        {
            // Both out values start as null so they are assigned on every path.
            fiveTone = null;
            fiveToneRptSet = null;
            try
            {
                IBaseDataRepository iBaseReposit = new BaseDataRepository();
                iBaseReposit.GetFiveToneTable(ID.ToString(), out fiveTone, out fiveToneRptSet, ref errorMsg);
            }
            catch
            {
                // The catch resets both outputs, so a value set before the exception is not
                // returned.
                fiveTone = null;
                fiveToneRptSet = null;
            }
        }
        #endregion

        #region 查找对讲机参数设置里面信令格式部分

        /// <summary>
        /// 用ID获得信令单选项
        /// </summary>
        /// <param name="ID"></param>
        /// <returns></returns>
        public ProtocolType GetProtocolTypeByID(string ID)
        {
            ProtocolType result = ProtocolType.None;
            try
            {
                // Reloads all settings from the current database on each call.
                List<ProtocolSetting> settings = GetProtocolSetting();
                if (settings != null && settings.Count > 0)
                {
                    // Find returns the first setting whose ID equals the argument by ordinal
                    // string comparison.
                    ProtocolSetting temp = settings.Find(f=>f.ID==ID);
                    if (temp!=null)
                    {
                        // The stored integer is cast to the enum without a range check.
                        result = (ProtocolType)temp.ProtocolType;
                    }
                }
                // None is returned when the settings are null or empty, or when no setting has
                // this ID.
                return result;
            }
            catch
            {
                return ProtocolType.None;
            }
        }

        /// <summary>
        /// 用类型来获得对应的一类信令项
        /// </summary>
        /// <param name="type"></param>
        /// <returns></returns>
        public List<ProtocolSetting> GetProtocolSettingByType(ProtocolType type)
        {
            // The result stays null when the settings are unavailable, while FindAll gives an
            // empty list when nothing matches, so callers see two different "none" results.
            List<ProtocolSetting> result = null;
            try
            {
                List<ProtocolSetting> settings = GetProtocolSetting();
                if (settings != null && settings.Count > 0)
                {
                    // The enum is compared through its integer value, which must match the stored
                    // ProtocolType.
                    result = settings.FindAll(f=>f.ProtocolType==(int)type);
                }
                return result;
            }
            catch
            {
                return null;
            }
        }

        #endregion

        #region 查找进阶页面中Knob的个数等数据

        /// <summary>
        /// 根据ProtocolSettingID查询出相应类型信令的点数
        /// </summary>
        /// <param name="ProtocolSettingID"></param>
        /// <returns></returns>
        public DataTable GetSingleConvCHKnobByProtocolSettingID(string ProtocolSettingID)
        {
            try
            {
                U4PPSDataRepository uU4PPSReposit = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // The DataTable from the repository is returned as is; its columns come from the
                // repository query.
                return uU4PPSReposit.GetSingleConvCHKnobByProtocolSettingID(ProtocolSettingID);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 根据ProtocolSettingID获得P25的所有点数
        /// </summary>
        /// <param name="ProtocolSettingID"></param>
        /// <returns></returns>
        public DataTable GetP25TrunkingSystemKnobByProtocolSettingID(string ProtocolSettingID)
        {
            try
            {
                U4PPSDataRepository uU4PPSReposit = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Same pass-through as the conventional-channel lookup, for P25 trunking system
                // counts.
                return uU4PPSReposit.GetP25TrunkingSystemKnobByProtocolSettingID(ProtocolSettingID);
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 根据ProtocolSettingID获得多种选呼类型信令的所有点数
        /// </summary>
        /// <param name="ProtocolSettingID"></param>
        /// <returns></returns>
        public DataTable GetAdvancedConvCHKnobByProtocolSettingID(string ProtocolSettingID)
        {
            try
            {
                U4PPSDataRepository uU4PPSReposit = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Pass-through for channels that use several selective-call signaling types, with
                // null on any exception.
                return uU4PPSReposit.GetAdvancedConvCHKnobByProtocolSettingID(ProtocolSettingID);
            }
            catch
            {
                return null;
            }
        }
        #endregion

        /// <summary>
        /// Shared by every ref-passing lookup in this instance and never reset here, so it holds
        /// whatever the last repository call wrote.
        /// </summary>
        private string errorMsg = "";
    }
}
