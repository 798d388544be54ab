using System.Collections.Generic;
using PelsaVan.OrgData;
using System.Windows.Forms;

namespace PelsaVan.Business
{
    /// <summary>
    /// Define DevParamSettingBiz base class.
    /// </summary>
    public interface IDevParamSettingBiz : IBizBase
    {
        /// <summary>
        /// Getters and savers come in pairs per setting; each GetDefault method supplies the values
        /// for a reset.
        /// </summary>
        List<DeviceOnOff> GetDeviceOnOffList();

        /// <summary>
        /// Replaces the whole on/off list and reports failure text through errMsg.
        /// </summary>
        bool UpdateDeviceOnOffList(List<DeviceOnOff> deviceOnOffList, ref string errMsg);

        GPSEngineSetting GetGpsEngineSetting();

        ManDownSetting GetManDownSetting();

        /// <summary>
        /// Get the backlight mode setting.
        /// </summary>
        BacklightModeSettings GetBLModeSetting();

        CapturePhotoSettings GetCapturePhotoSettings();

        MakePhoto GetMakePhotoSetting();

        StandbyLED GetStandbyLED();

        /// <summary>
        /// Get the backlight close setting.
        /// </summary>
        BacklightSetting GetBlCloseSetting();

        bool UpdateGpsEngineSetting(GPSEngineSetting gpsEngineSetting, ref string errMsg);

        bool SaveManDown(ManDownSetting manDownSetting, ref string errMsg);

        bool SaveBackLightMode(BacklightModeSettings blModeSetting, ref string errMsg);

        bool SaveBackLightClose(BacklightSetting blCloseSetting, ref string errMsg);

        bool SaveLEDSetting(LEDSetting ledSetting, ref string errMsg);

        /// <summary>
        /// Returns only a bool and gives no error text, unlike most of the savers here.
        /// </summary>
        bool SetStandbyLED(StandbyLED standbyLED);

        bool SaveCapturePhoto(CapturePhotoSettings capPhotoSetting, ref string errMsg);

        /// <summary>
        /// Returns defaults rather than the stored values, so a caller can offer a reset without
        /// writing to the database.
        /// </summary>
        List<DeviceOnOff> GetDefaultDeviceOnOffList();

        GPSEngineSetting GetDefaultGpsEngineSetting();

        ManDownSetting GetDefaultManDownSetting();

        BacklightModeSettings GetDefaultBlModeSetting();

        BacklightSetting GetDefaultBlCloseSetting();

        LEDSetting GetLEDSetting();

        CapturePhotoSettings GetDefaultCapturePhoSetting();

        bool SaveMakePhoto(MakePhoto makePhoto, ref string errMsg);

        /// <summary>
        /// Save  audio tone.
        /// </summary>
        /// <param name="lstAudioTone">lstAudioTone.</param>
        /// <param name="lstFuncClassToneVolume">lstFuncClassToneVolume.</param>
        /// <param name="errMsg">errMsg</param>
        /// <returns>bool .</returns>
        bool SaveAudioTone(List<AudioToneSetting> lstAudioTone,List<FuncClassToneVolume> lstFuncClassToneVolume, ref string errMsg);

        /// <summary>
        /// Save entity FixAlertToneSetting 
        /// </summary>
        bool SaveFixAlertTone(FixAlertToneSetting fixAlertTone, ref string errMsg);

        List<AudioToneSetting> GetAllAudioTone();

        /// <summary>
        /// Get all DSPEngineerParams, and out whether use the engineer configs.
        /// </summary>
        bool GetAllDSPEngineerParams(out List<DSPEngineerParam> allDSPEngineerParams, out bool enableEngineerSetting, ref string errorMsg);

        /// <summary>
        /// Update all DSPEngineerParams
        /// </summary>
        /// <param name="enableEngineerSetting">Whether use the engineer configs</param>
        bool SaveAllDSPEngineerParams(List<DSPEngineerParam> allParams, bool enableEngineerSetting, ref string errMsg);

        /// <summary>
        /// Get All Debug Entry
        /// </summary>
        List<DebugEntry> GetAllDebugEntry();

        /// <summary>
        /// Save Debug Entry
        /// </summary>
        bool SaveDebugEntry(List<DebugEntry> allDebugEntrys);

        List<FuncClassToneVolume> GetFuncClassToneVolume();

        /// <summary>
        /// get screen timeout 
        /// </summary>
        ScreenTimeout GetScreenTimeout();

        /// <summary>
        /// save screen timeout 
        /// </summary>
        bool SaveScreenTimeout(ScreenTimeout entity, ref string errMsg);
    }
}
