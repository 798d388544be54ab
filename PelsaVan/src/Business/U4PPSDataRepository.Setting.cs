/*
 * Reads and writes the device settings tables through the shared query helpers, in two ways. The
 * Get methods query at once and map rows to entity types, while SaveSetting, Replace and the Save
 * methods built on them also run at once and return the helper's success flag. The Update, Insert
 * and Delete methods run nothing themselves: they append statements to the shared strSql batch,
 * which keeps them in the order they were appended. So a Delete must be queued before the Insert
 * calls that refill the same table. ReplaceSetting and ReplaceRow are the queued forms of a
 * whole-table replacement and a one-key replacement.
 */
using System;
using System.Collections.Generic;
using System.Data;
using PelsaVan.BusinessData;
using PelsaVan.OrgData;

namespace PelsaVan.Business
{
    /// <summary>
    /// The device settings part of the profile database: peripherals, GPS engine, man-down,
    /// backlight, camera, tones, DSP, LEDs and debug entries; GSM/GPRS; the external selections and
    /// function lists of the function selection. A settings table of one row is saved whole: its row
    /// is replaced.
    /// </summary>
    public partial class U4PPSDataRepository
    {
        #region 一行的设置表
        /// <summary>
        /// The row of a one-row settings table, or null while it holds none.
        /// </summary>
        private T GetSetting<T>(string table) where T : class, new()
        {
            // The table name is joined into the SQL as text, not passed as a value, so only the
            // fixed table names written in these methods reach it.
            return ExcFirst<T>("select * from " + table + ";");
        }

        /// <summary>
        /// The table then holds this one row; run at once.
        /// </summary>
        private bool SaveSetting(string table, object item)
        {
            // Wraps the single item in a one-element array so the list form of Replace can be
            // used; the bool returned is whatever Replace reports.
            return Replace(table, new[] { item });
        }

        /// <summary>
        /// The same in the open transaction.
        /// </summary>
        private void ReplaceSetting(string table, object item)
        {
            // Same one-element wrapping, but the ReplaceSql statements are appended to strSql and
            // take effect only when the batch runs; two calls for one table before that leave the
            // later item as the row.
            strSql += ReplaceSql(table, new[] { item });
        }

        /// <summary>
        /// The row whose key column holds the item's key becomes the item, in the open transaction.
        /// </summary>
        private void ReplaceRow(string table, object item, string key)
        {
            // The key value is read by reflection, so key must be the exact name of a public
            // property of the item's runtime type; otherwise GetProperty returns null and the call
            // throws. The delete comes before the insert in the same appended string, so every old
            // row with that key is gone before the new row is written. For an AudioToneSetting,
            // key "ToneType" puts the item's ToneType value in {0}.
            strSql += Sql("delete from " + table + " where " + key + " = {0};", item.GetType().GetProperty(key).GetValue(item, null)) + InsertSql(table, item);
        }
        #endregion

        #region 开关机、GPS 引擎、倒地报警
        public List<DeviceOnOff> GetDeviceOnOffList()
        {
            // The alias gives the DeviceID column the casing of the DeviceId property.
            return ExcList<DeviceOnOff>("select DeviceID as DeviceId, OnOff from tabDeviceOnOff;");
        }

        public void Update(List<DeviceOnOff> deviceOnOffList)
        {
            // Queues one update per device, keyed by DeviceId. An empty list queues nothing, and a
            // DeviceId with no row in the table changes nothing when the batch runs.
            foreach (DeviceOnOff deviceOnOff in deviceOnOffList)
            {
                strSql += Sql("update tabDeviceOnOff set OnOff = {0} where DeviceID = {1};", deviceOnOff.OnOff, deviceOnOff.DeviceId);
            }
        }

        /// <summary>
        /// The table keeps no LostTime.
        /// </summary>
        public GPSEngineSetting GetGpsEngineSetting()
        {
            return ExcFirst<GPSEngineSetting>("select SaveGPSInterval as SaveGpsInterval, SaveGPSDistance as SaveGpsDistance, LostMonitor, MonitorInterval from tabGPSEngineSetting;");
        }

        public void Update(GPSEngineSetting gpsEngineSetting)
        {
            // The update has no where clause, so it rewrites every row of tabGPSEngineSetting; if
            // the table is empty when the batch runs, nothing is stored.
            strSql += Sql("update tabGPSEngineSetting set SaveGPSInterval = {0}, SaveGPSDistance = {1}, LostMonitor = {2}, MonitorInterval = {3};",
                gpsEngineSetting.SaveGpsInterval, gpsEngineSetting.SaveGpsDistance, gpsEngineSetting.LostMonitor, gpsEngineSetting.MonitorInterval);
        }

        public ManDownSetting GetManDownSetting()
        {
            return GetSetting<ManDownSetting>("tabManDownSetting");
        }

        public void DeleteManDown()
        {
            // Empties the table so the Insert queued after it leaves its row as the only one;
            // queued alone, it leaves the table empty and GetManDownSetting then finds no row.
            strSql += "delete from tabManDownSetting;";
        }

        public void Insert(ManDownSetting manDownSetting)
        {
            strSql += InsertSql("tabManDownSetting", manDownSetting);
        }
        #endregion

        #region 背光、拍照
        public BacklightModeSettings GetBLModeSetting()
        {
            return GetSetting<BacklightModeSettings>("tabBackLightModeSettings");
        }

        public void DeleteBacklightMode()
        {
            // Queue this before Insert(BacklightModeSettings), as with the man-down pair.
            strSql += "delete from tabBackLightModeSettings;";
        }

        public void Insert(BacklightModeSettings blModeSetting)
        {
            strSql += InsertSql("tabBackLightModeSettings", blModeSetting);
        }

        public BacklightSetting GetBLCloseSetting()
        {
            return GetSetting<BacklightSetting>("tabBackLightSettings");
        }

        public void Update(BacklightSetting blCloseSetting)
        {
            // The backlight, capture-photo and make-photo settings are replaced in the batch,
            // unlike the LED, screen timeout and GSM/GPRS settings, which are saved at once.
            ReplaceSetting("tabBackLightSettings", blCloseSetting);
        }

        public CapturePhotoSettings GetCapturePhotoSettings()
        {
            return GetSetting<CapturePhotoSettings>("tabCapturePhotoSettings");
        }

        public void Update(CapturePhotoSettings capPhotoSetting)
        {
            ReplaceSetting("tabCapturePhotoSettings", capPhotoSetting);
        }

        public MakePhoto GetMakePhotoSetting()
        {
            return GetSetting<MakePhoto>("tabMakePhoto");
        }

        public void Update(MakePhoto makePhoto)
        {
            ReplaceSetting("tabMakePhoto", makePhoto);
        }
        #endregion

        #region 提示音、DSP、LED、调试入口、屏幕超时
        public List<AudioToneSetting> GetAllAudioTone()
        {
            return ExcList<AudioToneSetting>("select * from tabAudioToneSetting;");
        }

        /// <summary>
        /// The volume of the tone type.
        /// </summary>
        public void Update(AudioToneSetting audioTone)
        {
            // Queues the replacement of the one row for this ToneType; rows of other tone types
            // are left as they are.
            ReplaceRow("tabAudioToneSetting", audioTone, "ToneType");
        }

        public List<FuncClassToneVolume> GetFuncClassToneVolume()
        {
            return ExcList<FuncClassToneVolume>("select * from tabFuncClassToneVolume;");
        }

        /// <summary>
        /// The tone type and volume of the function class.
        /// </summary>
        public void UpdateFuncClassToneVolume(FuncClassToneVolume funcClassToneVolume)
        {
            // Same keyed replacement, by FuncClass; the other function classes keep their rows.
            ReplaceRow("tabFuncClassToneVolume", funcClassToneVolume, "FuncClass");
        }

        public bool UpdateFixAlertTone(FixAlertToneSetting fixAlertTone)
        {
            // Runs at once and replaces the whole table, unlike the queued tone updates above.
            return SaveSetting("tabFixAlertToneSetting", fixAlertTone);
        }

        public List<DSPEngineerParam> GetAllDSPEngineerParams()
        {
            return ExcList<DSPEngineerParam>("select * from tabDSPEngineerParam;");
        }

        /// <summary>
        /// Whether the engineer parameters are used: false while no flag is stored.
        /// </summary>
        public bool GetEnableDSPEngineeringSetting()
        {
            DataTable dt = ExcDataTable("select Enable from tabDSPEngineerSetting;");
            // Only the first row's Enable is read, and only the value 1 counts as enabled: a
            // stored 0 or 2 gives false, as does an empty table.
            return dt.Rows.Count > 0 && Convert.ToInt32(dt.Rows[0]["Enable"]) == 1;
        }

        public void DeleteAllDSPEngineerParams()
        {
            // Queue this before the InsertDSPEngineerPara calls; the pair rebuilds the parameter
            // list from just the inserted entries.
            strSql += "delete from tabDSPEngineerParam;";
        }

        public void InsertDSPEngineerPara(DSPEngineerParam param)
        {
            strSql += InsertSql("tabDSPEngineerParam", param);
        }

        /// <summary>
        /// 1: the engineer parameters are used, 0: not.
        /// </summary>
        public void UpdateEnableDSPEngineerSetting(int enable)
        {
            // The delete and insert travel in one appended string, so the table is left with the
            // single flag row. After enable 1 runs, GetEnableDSPEngineeringSetting returns true.
            strSql += Sql("delete from tabDSPEngineerSetting;insert into tabDSPEngineerSetting (Enable) values ({0});", enable);
        }

        public LEDSetting GetLEDSetting()
        {
            return GetSetting<LEDSetting>("tabLEDSetting");
        }

        public bool SaveLEDSetting(LEDSetting ledSetting)
        {
            return SaveSetting("tabLEDSetting", ledSetting);
        }

        public StandbyLED GetStandbyLED()
        {
            return GetSetting<StandbyLED>("tabFuncLEDSettings");
        }

        public bool SetStandbyLED(StandbyLED standbyLED)
        {
            return SaveSetting("tabFuncLEDSettings", standbyLED);
        }

        public List<DebugEntry> GetAllDebugEntry()
        {
            return ExcList<DebugEntry>("select * from tabDebugEntry;");
        }

        /// <summary>
        /// The table then holds these entries only.
        /// </summary>
        public bool SaveDebugEntry(List<DebugEntry> allDebugEntrys)
        {
            // Runs at once; by the same rule, an empty list leaves the table with no entries.
            return Replace("tabDebugEntry", allDebugEntrys);
        }

        public ScreenTimeout GetScreenTimeout()
        {
            return GetSetting<ScreenTimeout>("tabScreenTimeout");
        }

        public bool SaveScreenTimeout(ScreenTimeout screenTimeout)
        {
            return SaveSetting("tabScreenTimeout", screenTimeout);
        }
        #endregion

        #region GSM/GPRS
        public GsmFunctionSetting GetGsmFunctionSetting()
        {
            return GetSetting<GsmFunctionSetting>("tabGsmFunctionSetting");
        }

        public bool SaveGsmFunctionSetting(GsmFunctionSetting entity)
        {
            // Each GSM/GPRS setting is its own one-row table saved at once through SaveSetting, so
            // saving one leaves the other three untouched.
            return SaveSetting("tabGsmFunctionSetting", entity);
        }

        public GsmStatusAckSetting GetGsmStatusAckSetting()
        {
            return GetSetting<GsmStatusAckSetting>("tabGsmStatusAckSetting");
        }

        public bool SaveGsmStatusAckSetting(GsmStatusAckSetting entity)
        {
            return SaveSetting("tabGsmStatusAckSetting", entity);
        }

        public GprsFunctionSetting GetGprsFunctionSetting()
        {
            return GetSetting<GprsFunctionSetting>("tabGprsFunctionSetting");
        }

        public bool SaveGprsFunctionSetting(GprsFunctionSetting entity)
        {
            return SaveSetting("tabGprsFunctionSetting", entity);
        }

        public GprsReceiveSetting GetGprsReceiveSetting()
        {
            return GetSetting<GprsReceiveSetting>("tabGprsReceiveSetting");
        }

        public bool SaveGprsReceiveSetting(GprsReceiveSetting entity)
        {
            return SaveSetting("tabGprsReceiveSetting", entity);
        }
        #endregion

        #region 功能选择：外接硬件、软件、系统和功能列表
        public ExternalHWSetting GetHWSettingEntity()
        {
            return GetSetting<ExternalHWSetting>("tabExternalHWSetting");
        }

        public ExternalSWSetting GetSWSettingEntity()
        {
            return GetSetting<ExternalSWSetting>("tabExternalSWSetting");
        }

        public ExternalSystem GetSystemSettingEntity()
        {
            return GetSetting<ExternalSystem>("tabExternalSystem");
        }

        public void Update(ExternalHWSetting hwsettingEntity)
        {
            // The three external selections are separate one-row tables replaced in the batch, so
            // each Update touches only its own table.
            ReplaceSetting("tabExternalHWSetting", hwsettingEntity);
        }

        public void Update(ExternalSWSetting swsettingEntity)
        {
            ReplaceSetting("tabExternalSWSetting", swsettingEntity);
        }

        public void Update(ExternalSystem systemsettingEntity)
        {
            ReplaceSetting("tabExternalSystem", systemsettingEntity);
        }

        /// <summary>
        /// The function list of the profile then holds these functions only.
        /// </summary>
        public bool UpdateFunctionList(List<FunctionList> functionList)
        {
            // Passes straight through, so the result is SaveFunctionList's.
            return SaveFunctionList(functionList);
        }

        /// <summary>
        /// 1: the leaders' table, 2: the members'.
        /// </summary>
        private static string LeaderOrMemberFunctionTable(int type)
        {
            // Any type other than 1 selects the members' table: type 2 gives
            // tabMemberFunctionList, and so do 0 and 3.
            return type == 1 ? "tabLeaderFunctionList" : "tabMemberFunctionList";
        }

        /// <summary>
        /// The functions of leaders (type 1) or of members (type 2).
        /// </summary>
        public List<FunctionList> GetLeaderMemberFunctionList(int type)
        {
            return ExcList<FunctionList>("select * from " + LeaderOrMemberFunctionTable(type) + ";");
        }

        public bool UpdateFunctionListOfLeaderOrMember(int type, List<FunctionList> list)
        {
            // Runs at once; the chosen table then holds just this list.
            return Replace(LeaderOrMemberFunctionTable(type), list);
        }

        public List<CustomizedFunctionList> GetAllUserComtomizedFunctionList()
        {
            return ExcList<CustomizedFunctionList>("select * from tabCustomizedFunctionList;");
        }

        public void DeleteAllUserCustomFunctionList()
        {
            // Queue this before the InsertUserCustomFunctionList calls, so the table ends with
            // only the newly inserted entries.
            strSql += "delete from tabCustomizedFunctionList;";
        }

        public void InsertUserCustomFunctionList(CustomizedFunctionList entity)
        {
            strSql += InsertSql("tabCustomizedFunctionList", entity);
        }

        /// <summary>
        /// The members whose functions are customized.
        /// </summary>
        public List<string> GetAllMemberIDsOfCustomizedFunction()
        {
            List<string> memberIDs = new List<string>();
            // Each MemberID cell is turned to text with ToString, one string per row, in the order
            // the query returns, with no sorting and no removal of repeats.
            foreach (DataRow row in ExcDataTable("select MemberID from tabCustomizedFunctionMember;").Rows)
            {
                memberIDs.Add(row["MemberID"].ToString());
            }
            return memberIDs;
        }

        public void DeleteCustomizedFunMembers()
        {
            // As with the function list: queue this delete, then one
            // InsertCustomizedFunctionMember per member.
            strSql += "delete from tabCustomizedFunctionMember;";
        }

        public void InsertCustomizedFunctionMember(string memberID)
        {
            strSql += Sql("insert into tabCustomizedFunctionMember (MemberID) values ({0});", memberID);
        }
        #endregion
    }
}
