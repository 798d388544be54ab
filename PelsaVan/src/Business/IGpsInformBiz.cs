using System.Collections.Generic;
using PelsaVan.OrgData;
using System;
using System.Data;

namespace PelsaVan.Business
{
    /// <summary>
    /// Mixes reads that use out parameters and bool-returning Get methods with reads that return
    /// entities directly.
    /// </summary>
    public interface IGpsInformBiz
    {
        /// <summary>
        /// get the Sart GPS Inform setting date
        /// </summary>
        void GetGPSInformData(out GPSInformSetting entityGPSInformSetting, out DataTable listGPSInformTargets);

        /// <summary>
        /// get the GPS Location Display setting date
        /// </summary>
        void GetGPSLocationSetting(out GPSLocationDisplaySetting gpsLocationDisplaySetting, out  List<GPSLocationDisplayWhiteList> listWhiteList);

        /// <summary>
        /// Get all of GPSInforms.
        /// </summary>
        /// <returns>All of GPSInforms.</returns>
        List<GPSInform> GetAllGPSInformList();

        /// <summary>
        /// Get GPSInform by ID.
        /// </summary>
        /// <returns>eneity GPSInform.</returns>
        GPSInform GetGpsInformEntityByID(string ID);

        /// <summary>
        /// Get default GpsInform.
        /// </summary>
        /// <returns>GPSInform Entity.</returns>
        GPSInform GetGpsInform();

        /// <summary>
        /// Get All channnel(id, name) .
        /// </summary>
        /// <returns>DataTable</returns>
        DataTable GetAllChannel();

        /// <summary>
        /// Get All MemberOTAPwd.
        /// </summary>
        /// <returns>DataTable</returns>
        DataTable GetAllMemberOTAPwd();

        /// <summary>
        /// Get OTAPwd.
        /// </summary>
        /// <returns>Entity OTAPwd.</returns>
        OTAPwd GetOtaPwd();

        /// <summary>
        /// Get OTAChannel.
        /// </summary>
        /// <returns>Entity OTAChannel.</returns>
        OTAChannel GetOtaChannel();

        /// <summary>
        /// Get DisplayFormatSetting.
        /// </summary>
        /// <returns>Entity DisplayFormatSetting.</returns>
        DisplayFormatSetting GetDisplayFormatSetting();

        /// <summary>
        /// Get Channle Basic Info .
        /// </summary>
        /// <returns>Entity Channel.</returns>
        Channel GetChannleBasicInfo(string strChannelId, ref string errorMsg);

        /// <summary>
        /// GetMemberById 
        /// </summary>
        /// <returns>Entity Member.</returns>
        Member GetMemberById(string strId);

        /// <summary>
        /// GetConsoleById 
        /// </summary>
        /// <returns>Entity ConsoleSettingParam.</returns>
        ConsoleSettingParam GetConsoleById(string strId);

        /// <summary>
        /// Duty status uses a Get/Save pair whose save returns only a bool, with no error text.
        /// </summary>
        DutyStatusSetting GetDutyStatusSetting();

        bool SaveDutyStatusSetting(DutyStatusSetting entity);

        /// <summary>
        /// get function alert tone info
        /// </summary>
        FunctionAlertTone GetFunctionAlertTone();

        bool SaveFunctionAlertTone(FunctionAlertTone entity);

        /// <summary>
        /// The Save overloads are chosen by the type of the entity passed in; some take errorMsg
        /// and some do not.
        /// </summary>
        bool Save(GPSInform entity, ref string errorMsg);

        bool Save(OTAPwd otaEntity, ref string errorMsg);

        bool Save(RemoteMonitor entity, ref string errorMsg);
        /// <summary>
        /// Save GPSInformSetting and GPSInformTargets.
        /// </summary>
        /// <returns>true or false.</returns>
        bool Save(GPSInformSetting entityGPSInformSetting);

        bool Save(OTAChannel entity, ref string errorMsg);

        bool Save(DisplayFormatSetting entity, ref string errorMsg);

        bool Save(TextMessage entity, ref string errorMsg);

        /// <summary>
        /// Saves the setting and the whitelist together, matching GetGPSLocationSetting.
        /// </summary>
        bool SaveGPSLocationDisplaySetting(GPSLocationDisplaySetting gpsLocationDisplaySetting, List<GPSLocationDisplayWhiteList> listWhiteList);

        bool DeleteGPSInformByID(string ID, ref string errorMsg);

        /// <summary>
        /// Get AllGroupMemberList .
        /// </summary>
        /// <returns>list</returns>
        List<Member> GetAllLeaderMembersByChID(string ChID);

        /// <summary>
        /// Get All Console .
        /// </summary>
        /// <returns>GetAllConsole</returns>
        DataTable GetAllConsole();

        /// <summary>
        /// Get All Console.
        /// </summary>
        /// <returns>GetAllConsoleList</returns>
        List<ConsoleSettingParam> GetAllConsoleList(ref string errorMsg);

        ChannelGroups GetChannelGroup(string strId, ref string errorMsg);

        /// <summary>
        /// GetGroupByID
        /// </summary>
        /// <returns>Entity Group.</returns>
        Group GetGroupByID(string strId);

        /// <summary>
        /// Returns leader members together with their channels as one table.
        /// </summary>
        DataTable GetAllLeaderMemberAndChannel();

        bool Update(MemberOTAPwd memberotaEntity, ref string errMsg);

        bool Update(OTAPwd otaEntity, ref string errMsg);

        /// <summary>
        /// Looks up the OTA password stored for one member by ID.
        /// </summary>
        string GetPasswordByMemberID(string strMemberId);

        /// <summary>
        /// The bool reports whether the read succeeded; the entity comes back in the out parameter.
        /// The same pattern applies to the format getters below.
        /// </summary>
        bool GetOutRangeSetting(out RangeAlertSetting rangeAlertSetting);

        bool SaveOutRangeSetting(RangeAlertSetting entity);

        bool GetUINumberFormat(out UINumberFormat uiNumberFormat);

        bool SaveUINumberFormat(UINumberFormat uiNumberFormat);

        bool GetDateTimeFormat(out DateTimeFormat dateTimeFormat);

        bool SaveDateTimeFormat(DateTimeFormat dateTimeFormat);

        RingModeSetting GetRingModeSetting();

        bool SaveRingModeSetting(RingModeSetting entity);

        ReminderAlertSetting GetReminderAlertSetting();

        bool SaveReminderAlertSetting(ReminderAlertSetting entity);

        #region Class HomeScreen.
        HomeScreen GetHomeScreenSetting();

        bool SaveHomeScreen(HomeScreen homeScreen, ref string errorMsg);
        #endregion

        /// <summary>
        /// Returns only the detail screen items that are in use; SaveDetailScreenItems stores the
        /// selected set.
        /// </summary>
        List<DetailScreenItem> GetAllUsedDetailScreenItem();
        bool SaveDetailScreenItems(List<DetailScreenItem> allSelectedDetailScreenItems, ref string errorMsg);

        bool SaveVoiceMemoSetting(VoiceMemoSetting voiceMemoSetting, ref string errorMsg);

        VoiceStorageSetting GetVoiceStorageSetting();

        bool SaveVoiceStorageSetting(VoiceStorageSetting voiceStorageSetting);

        #region Class KeypadLock
        KeypadLock GetKeypadLock();

        bool SaveKeypadLock(KeypadLock entity, ref string errorMsg);
        #endregion

        #region Class RecvBackgroundColor
        /// <summary>
        /// Get the receive background color info 
        /// </summary>
        RecvBackgroundColor GetRecvBackgroundColor();

        /// <summary>
        /// Save the receive background color info 
        /// </summary>
        bool SaveRecvBackgroundColor(RecvBackgroundColor entity, ref string errorMsg);
        #endregion


        #region class SpecialKeyActionTime
        /// <summary>
        /// The play key setting is kept as a SpecialKeyActionTime entity.
        /// </summary>
        SpecialKeyActionTime GetPlayKeySetting();

        bool SavePlayKeySetting(SpecialKeyActionTime entity, ref string errorMsg);
        #endregion
    }
}
