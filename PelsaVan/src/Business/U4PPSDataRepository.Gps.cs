/*
 * Reads and writes the GPS inform, location display, screen, format, alert, keypad lock and OTA
 * settings of the profile database. Most settings go through GetSetting and SaveSetting or
 * ReplaceSetting by table name; rows with their own key go through ReplaceRow with the key column
 * named. A few tables whose columns differ from the property names are read with explicit aliases
 * and written with hand-built SQL run at once through ExeNonQuery. Delete and Insert methods only
 * append SQL to the pending strSql text, so a delete has to be appended before the inserts that
 * refill its table.
 */
using System.Collections.Generic;
using System.Data;
using PelsaVan.OrgData;

namespace PelsaVan.Business
{
    /// <summary>
    /// The GPS part of the profile database: GPS informs and their setting and receivers, the
    /// location display and its white list; with the screens, formats, tones, keypad lock and OTA
    /// settings that the same pages save.
    /// </summary>
    public partial class U4PPSDataRepository
    {
        #region GPS 通报
        public GPSInform GetGPSInformByID(string ID)
        {
            return ExcFirst<GPSInform>(Sql("select * from tabGPSInform where ID = {0};", ID));
        }

        public GPSInform GetGpsInform()
        {
            return GetSetting<GPSInform>("tabGPSInform");
        }

        /// <summary>
        /// A new inform, or the one of its ID changed.
        /// </summary>
        public void Save(GPSInform entity)
        {
            // Keyed on ID, so a new ID adds an inform and a known ID replaces that one alone.
            ReplaceRow("tabGPSInform", entity, "ID");
        }

        public void DeleteGPSInform(string ID)
        {
            strSql += Sql("delete from tabGPSInform where ID = {0};", ID);
        }

        public GPSInformSetting GetGPSInformSetting()
        {
            return GetSetting<GPSInformSetting>("tabGPSInformSetting");
        }

        public void DeleteGPSInformSetting()
        {
            // Appended so that a following Insert(GPSInformSetting) leaves exactly the new setting
            // once the batch runs.
            strSql += "delete from tabGPSInformSetting;";
        }

        public void Insert(GPSInformSetting entity)
        {
            strSql += InsertSql("tabGPSInformSetting", entity);
        }

        /// <summary>
        /// The receivers of the informs (ChannelID, ContactType, ContactID, OnOff).
        /// </summary>
        public DataTable GetGPSInformTarget()
        {
            return ExcDataTable("select * from tabGPSInformTarget;");
        }
        #endregion

        #region 位置显示
        public GPSLocationDisplaySetting GPSLocationDisplaySetting()
        {
            return GetSetting<GPSLocationDisplaySetting>("tabGPSLocationDisplaySetting");
        }

        public List<GPSLocationDisplayWhiteList> GetGPSLocationDisplayWhiteList()
        {
            return ExcList<GPSLocationDisplayWhiteList>("select * from tabGPSLocationDisplayWhiteList;");
        }

        /// <summary>
        /// The setting and its white list, which a save writes anew.
        /// </summary>
        public void DeleteGPSLocationDisplaySetting()
        {
            // Both tables are cleared in one append, so the white list entries have to be inserted
            // again after the setting, or the batch leaves the list empty.
            strSql += "delete from tabGPSLocationDisplaySetting;delete from tabGPSLocationDisplayWhiteList;";
        }

        public void InsertGPSLocationDisplaySetting(GPSLocationDisplaySetting entity)
        {
            strSql += InsertSql("tabGPSLocationDisplaySetting", entity);
        }

        public void InsertGPSLocationDisplayWhiteList(GPSLocationDisplayWhiteList entity)
        {
            strSql += InsertSql("tabGPSLocationDisplayWhiteList", entity);
        }
        #endregion

        #region 首页、详细画面、显示格式
        public HomeScreen GetHomeScreenSetting()
        {
            return GetSetting<HomeScreen>("tabHomeScreen");
        }

        public bool SaveHomeScreenSetting(HomeScreen homeScreen)
        {
            // The bool is SaveSetting's result; the void Save overloads below give the caller no
            // result.
            return SaveSetting("tabHomeScreen", homeScreen);
        }

        /// <summary>
        /// The items chosen for the detail screen.
        /// </summary>
        public List<DetailScreenItem> GetAllUsedDetailScreenItem()
        {
            return ExcList<DetailScreenItem>("select * from tabDetailScreenItem;");
        }

        /// <summary>
        /// The detail screen then shows these items only.
        /// </summary>
        public bool SaveDetailScreenItems(List<DetailScreenItem> allSelectedDetailScreenItems)
        {
            // Replace works on the whole list, so an item left out of it is no longer chosen.
            return Replace("tabDetailScreenItem", allSelectedDetailScreenItems);
        }

        public DisplayFormatSetting GetDisplayFormatSetting()
        {
            return GetSetting<DisplayFormatSetting>("tabDisplayFormatSetting");
        }

        public void Save(DisplayFormatSetting entity)
        {
            ReplaceSetting("tabDisplayFormatSetting", entity);
        }

        public void Save(TextMessage entity)
        {
            ReplaceSetting("tabTextMessage", entity);
        }

        public UINumberFormat GetUINumberFormat()
        {
            return GetSetting<UINumberFormat>("tabUINumberFormat");
        }

        public bool SaveUINumberFormat(UINumberFormat uiNumberFormat)
        {
            return SaveSetting("tabUINumberFormat", uiNumberFormat);
        }

        public DateTimeFormat GetDateTimeFormat()
        {
            // The aliases give the snake_case columns the names of the DateTimeFormat properties.
            return ExcFirst<DateTimeFormat>("select date_format as DateFormat, hour_format as HourFormat from tabDateTimeSetting;");
        }

        public bool SaveDateTimeFormat(DateTimeFormat dateTimeFormat)
        {
            // The update has no where clause, so every row of tabDateTimeSetting takes the new
            // formats; on an empty table it changes nothing and adds no row.
            return ExeNonQuery(Sql("update tabDateTimeSetting set date_format = {0}, hour_format = {1};", dateTimeFormat.DateFormat, dateTimeFormat.HourFormat));
        }

        public RecvBackgroundColor GetRecvBackgroundColor()
        {
            return GetSetting<RecvBackgroundColor>("tabRecvBackgroundColor");
        }

        public bool SaveRecvBackgroundColor(RecvBackgroundColor entity)
        {
            return SaveSetting("tabRecvBackgroundColor", entity);
        }
        #endregion

        #region 境外报警、响铃、提醒、值班、功能报警短音、语音存储
        /// <summary>
        /// The column inRangeCheckTime is read as inRangeCheckTimer to match the property;
        /// SaveOutRangeSetting writes that property back to inRangeCheckTime, so a rename has to
        /// change both places.
        /// </summary>
        private const string C_OutRangeColumns = "outRangeCheckTimer, inRangeCheckTime as inRangeCheckTimer, AlertRepeatedly, AlertDuration, AlertInterval, InOutRangeAlert";

        public RangeAlertSetting GetOutRangeSetting()
        {
            return ExcFirst<RangeAlertSetting>("select " + C_OutRangeColumns + " from tabOutRangeSetting;");
        }

        public bool SaveOutRangeSetting(RangeAlertSetting entity)
        {
            // All rows are deleted before the single insert, inside one transaction, so the table
            // ends holding just this setting.
            return ExeNonQuery(Sql("begin;delete from tabOutRangeSetting;insert into tabOutRangeSetting (outRangeCheckTimer, inRangeCheckTime, AlertRepeatedly, AlertDuration, AlertInterval, InOutRangeAlert) values ({0}, {1}, {2}, {3}, {4}, {5});commit;",
                entity.outRangeCheckTimer, entity.inRangeCheckTimer, entity.AlertRepeatedly, entity.AlertDuration, entity.AlertInterval, entity.InOutRangeAlert));
        }

        /// <summary>
        /// Each ring mode column gets the RingMode prefix of its property, and the tone columns
        /// keep their names.
        /// </summary>
        private const string C_RingModeColumns = "id as RingModeid, isOn as RingModeisOn, mode as RingModemode, time as RingModetime, IntervalTime as RingModeIntervalTime, IsVibInterval as RingModeIsVibInterval, VibIntervalOnTime as RingModeVibIntervalOnTime, VibIntervalOffTime as RingModeVibIntervalOffTime, isVoiceStartStopRing as RingModeisVoiceStartStopRing, TwoToneAlertType, TwoToneAlertDuration, FiveToneMdcAlertDuration, DigitalAlertDuration";

        public RingModeSetting GetRingModeSetting()
        {
            return ExcFirst<RingModeSetting>("select " + C_RingModeColumns + " from tabRingModeSettingPPS;");
        }

        /// <summary>
        /// The ring mode of its id.
        /// </summary>
        public bool SaveRingModeSetting(RingModeSetting entity)
        {
            // {0} serves both the delete and the first inserted value, so only the row of this id
            // is replaced and others stay. The insert names no columns, so its 13 values go in the
            // table's column order and the arguments must keep that order.
            return ExeNonQuery(Sql("begin;delete from tabRingModeSettingPPS where id = {0};insert into tabRingModeSettingPPS values ({0}, {1}, {2}, {3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}, {12});commit;",
                entity.RingModeid, entity.RingModeisOn, entity.RingModemode, entity.RingModetime, entity.RingModeIntervalTime, entity.RingModeIsVibInterval, entity.RingModeVibIntervalOnTime,
                entity.RingModeVibIntervalOffTime, entity.RingModeisVoiceStartStopRing, entity.TwoToneAlertType, entity.TwoToneAlertDuration, entity.FiveToneMdcAlertDuration, entity.DigitalAlertDuration));
        }

        public ReminderAlertSetting GetReminderAlertSetting()
        {
            return GetSetting<ReminderAlertSetting>("tabReminderAlertSetting");
        }

        public bool SaveReminderAlertSetting(ReminderAlertSetting entity)
        {
            return SaveSetting("tabReminderAlertSetting", entity);
        }

        public DutyStatusSetting GetDutyStatusSetting()
        {
            return GetSetting<DutyStatusSetting>("tabDutyStatusSetting");
        }

        public bool SaveDutyStatusSetting(DutyStatusSetting entity)
        {
            return SaveSetting("tabDutyStatusSetting", entity);
        }

        public FunctionAlertTone GetFunctionAlertTone()
        {
            return GetSetting<FunctionAlertTone>("tabFunctionAlertTone");
        }

        public bool SaveFunctionAlertTone(FunctionAlertTone entity)
        {
            return SaveSetting("tabFunctionAlertTone", entity);
        }

        public VoiceStorageSetting GetVoiceStorageSetting()
        {
            return GetSetting<VoiceStorageSetting>("tabVoiceStorageSetting");
        }

        public bool SaveVoiceStorageSetting(VoiceStorageSetting voiceStorageSetting)
        {
            return SaveSetting("tabVoiceStorageSetting", voiceStorageSetting);
        }
        #endregion

        #region 键盘锁、特殊按键时间
        public KeypadLock GetKeypadLock()
        {
            return GetSetting<KeypadLock>("tabKeypadLockSetting");
        }

        public bool SaveKeypadLock(KeypadLock entity)
        {
            return SaveSetting("tabKeypadLockSetting", entity);
        }

        public SpecialKeyActionTime GetPlayKeySetting()
        {
            return GetSetting<SpecialKeyActionTime>("tabSpecialKeyActionTime");
        }

        public bool SavePlayKeySetting(SpecialKeyActionTime entity)
        {
            return SaveSetting("tabSpecialKeyActionTime", entity);
        }
        #endregion

        #region 空中密码、空中频道、远程监听
        public OTAPwd GetOtaPwd()
        {
            return GetSetting<OTAPwd>("tabOTAPwd");
        }

        public void Update(OTAPwd otaEntity)
        {
            // Written through ReplaceSetting by table name; it returns nothing, so a failure does
            // not show here.
            ReplaceSetting("tabOTAPwd", otaEntity);
        }

        public OTAChannel GetOtaChannel()
        {
            return GetSetting<OTAChannel>("tabOTAChannel");
        }

        public void Update(OTAChannel entity)
        {
            ReplaceSetting("tabOTAChannel", entity);
        }

        public RemoteMonitor GetRemoteMointorByID(int settingID)
        {
            return ExcFirst<RemoteMonitor>(Sql("select * from tabRemoteMonitor where SettingID = {0};", settingID));
        }

        /// <summary>
        /// The remote monitor of its SettingID.
        /// </summary>
        public void Update(RemoteMonitor entity)
        {
            // Keyed on SettingID, so only the monitor of that setting is replaced.
            ReplaceRow("tabRemoteMonitor", entity, "SettingID");
        }

        public DataTable GetAllMemberOTAPwd()
        {
            return ExcDataTable("select * from tabMemberOTAPwd;");
        }

        /// <summary>
        /// The password of the member.
        /// </summary>
        public void Update(MemberOTAPwd memberotaEntity)
        {
            // Keyed on MemberID, giving each member one password row.
            ReplaceRow("tabMemberOTAPwd", memberotaEntity, "MemberID");
        }

        /// <summary>
        /// null while the member has none.
        /// </summary>
        public string GetPasswordByMemberID(string strMemberId)
        {
            DataTable dt = ExcDataTable(Sql("select Password from tabMemberOTAPwd where MemberID = {0};", strMemberId));
            // With several rows for the member, the first one's Password is returned.
            return dt.Rows.Count > 0 ? dt.Rows[0]["Password"].ToString() : null;
        }
        #endregion
    }
}
