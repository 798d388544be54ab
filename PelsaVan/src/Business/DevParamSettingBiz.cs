/*
 * Reads, saves and builds default values for device parameter settings, all kept in the SQLite
 * database at PathsManagement.DbFileFullPath: power on/off, GPS engine, man-down, backlight, photo
 * capture, audio tone, DSP engineering, LED, debug entries and screen timeout. Every method
 * creates its own U4PPSDataRepository on that path, so no repository or other state is kept
 * between calls, and callers may invoke the methods in any order. Getters turn any exception into
 * a null result. Savers turn it into false and, where they take an error string, copy the
 * exception message into it. The GetDefault methods only build new entities with fixed values in
 * memory and never touch the database.
 */
using System;
using System.Collections.Generic;
using PelsaVan.OrgData;
using PelsaVan.FilePath;
using RenleVik;
using ValnoLia.U3.SQLite;

namespace PelsaVan.Business
{
    /// <summary>
    /// Extends BizBaze and implements IDevParamSettingBiz, and declares no fields of its own, so
    /// each call stands alone.
    /// </summary>
    public class DevParamSettingBiz : BizBaze, IDevParamSettingBiz
    {
        #region 设置->开关机设置
        public List<DeviceOnOff> GetDeviceOnOffList()
        {
            // Starts as null, and the catch also returns null, so a caller cannot tell a failed
            // read from a repository read that itself produced null.
            List<DeviceOnOff> deviceOnOffList = null;
            try
            {
                // A new repository is built on the configured database file for each call, and a
                // failure while constructing it is caught the same way as a failed read.
                U4PPSDataRepository dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                deviceOnOffList = dataRepository.GetDeviceOnOffList();
            }
            catch
            {
                return null;
            }
            return deviceOnOffList;
        }


        public bool UpdateDeviceOnOffList(List<DeviceOnOff> deviceOnOffList, ref string errMsg)
        {
            try
            {
                U4PPSDataRepository dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // The update runs between BeginTransaction and CommitTransaction; if Update
                // throws, CommitTransaction is never reached and the method returns false with the
                // exception text in errMsg.
                dataRepository.BeginTransaction();
                dataRepository.Update(deviceOnOffList);
                dataRepository.CommitTransaction();
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
            return true;
        }
        #endregion

        #region GPS配置、手持机配置
        public GPSEngineSetting GetGpsEngineSetting()
        {
            GPSEngineSetting gpsEngineSetting = null;
            try
            {
                U4PPSDataRepository dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Same pattern as GetDeviceOnOffList: any exception from construction or the read
                // is turned into null.
                gpsEngineSetting = dataRepository.GetGpsEngineSetting();
            }
            catch
            {
                return null;
            }
            return gpsEngineSetting;
        }


        public bool UpdateGpsEngineSetting(GPSEngineSetting gpsEngineSetting, ref string errMsg)
        {
            try
            {
                U4PPSDataRepository dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                dataRepository.BeginTransaction();
                // Same single-entity transaction pattern as UpdateDeviceOnOffList, writing the one
                // GPS engine setting passed in.
                dataRepository.Update(gpsEngineSetting);
                dataRepository.CommitTransaction();
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
            return true;
        }


        public List<DeviceOnOff> GetDefaultDeviceOnOffList()
        {
            List<DeviceOnOff> deviceOnOffList = new List<DeviceOnOff>();
            // The loop runs with index 1, 2 and 3 inclusive, so the list holds exactly three
            // entries with DeviceId 1 to 3, each with OnOff 0; nothing is read from or written to
            // the database.
            for (int index = 1; index <= 3; index++)
            {
                DeviceOnOff deviceOnOff = new DeviceOnOff();
                deviceOnOff.DeviceId = index;
                deviceOnOff.OnOff = 0;
                deviceOnOffList.Add(deviceOnOff);
            }
            return deviceOnOffList;
        }

        public GPSEngineSetting GetDefaultGpsEngineSetting()
        {
            // A new entity is built on every call, so callers may change the returned defaults
            // without affecting later calls; only SaveGpsInterval (60), LostTime (600) and
            // MonitorInterval (1) are non-zero.
            GPSEngineSetting defaultEntity = new GPSEngineSetting();
            defaultEntity.SaveGpsInterval = 60;
            defaultEntity.SaveGpsDistance = 0;
            defaultEntity.LostMonitor = 0;
            defaultEntity.LostTime = 600;
            defaultEntity.MonitorInterval = 1;
            return defaultEntity;
        }
        #endregion

        #region Man-Down
        public ManDownSetting GetManDownSetting()
        {
            U4PPSDataRepository dataRepository = null;
            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Returns directly from inside the try; any exception from the constructor or the
                // read becomes null.
                return dataRepository.GetManDownSetting();
            }
            catch
            {
                return null;
            }
            finally { if (dataRepository != null) dataRepository = null; }

        }

        public ManDownSetting GetDefaultManDownSetting()
        {
            ManDownSetting defManDownSetting = new ManDownSetting();
            // A fresh GUID string is generated on every call, so two default settings built one
            // after the other carry different IDs.
            defManDownSetting.ID = Guid.NewGuid().ToString();
            // TiltOnOff is 1 while StillOnOff and FreeFallOnOff are 0; each of the three checks
            // gets its own duration and pre-alert time below.
            defManDownSetting.TiltOnOff = 1;
            defManDownSetting.TiltLevel = 4;
            defManDownSetting.TiltDuration = 60;
            defManDownSetting.TilePreAlertTime = 6;
            defManDownSetting.StillOnOff = 0;
            defManDownSetting.StillDuration = 60;
            defManDownSetting.StillPreAlertTime = 6;
            defManDownSetting.FreeFallOnOff = 0;
            defManDownSetting.FreeFallDuration = 450;
            defManDownSetting.FreeFallPreAlertTime = 6;

            return defManDownSetting;
        }

        public bool SaveManDown(ManDownSetting manDownSetting, ref string errMsg)
        {
            U4PPSDataRepository dataRepository = null;
            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                dataRepository.BeginTransaction();
                // DeleteManDown runs before Insert in the same transaction, so the commit stores
                // the passed setting in place of whatever DeleteManDown removed; if Insert throws,
                // CommitTransaction is skipped and false is returned with the message in errMsg.
                dataRepository.DeleteManDown();
                dataRepository.Insert(manDownSetting);
                dataRepository.CommitTransaction();
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }
        #endregion

        #region 背光

        public BacklightModeSettings GetBLModeSetting()
        {
            U4PPSDataRepository dataRepository = null;
            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Same read pattern as GetManDownSetting: null on any exception.
                return dataRepository.GetBLModeSetting();
            }
            catch
            {
                return null;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }

        public BacklightModeSettings GetDefaultBlModeSetting()
        {
            BacklightModeSettings defaultEntity = new BacklightModeSettings();
            ///default: ID = 1, Mode = 0, BrightLevel = 5
            defaultEntity.ID = 1;
            defaultEntity.Mode = 0;
            defaultEntity.BrightLevel = 5;
            return defaultEntity;
        }

        public BacklightSetting GetBlCloseSetting()
        {
            U4PPSDataRepository dataRepository = null;
            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return dataRepository.GetBLCloseSetting();
            }
            catch
            {
                return null;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }

        public BacklightSetting GetDefaultBlCloseSetting()
        {
            // Only DefaultTime is non-zero (60) and Id is fixed at 1; the mode and time fields for
            // GPS display, scan and text-message editing all start at 0.
            BacklightSetting defaultEntity = new BacklightSetting();
            defaultEntity.Id = 1;
            defaultEntity.DefaultTime = 60; 
            defaultEntity.ModeInGPSDisplay = 0;
            defaultEntity.ModeInScan = 0;
            defaultEntity.ModeInEditTextMsg = 0;
            defaultEntity.TimeInEditTextMsg = 0;
            defaultEntity.TimeInGPSDisplay = 0;
            defaultEntity.TimeInScan = 0;

            return defaultEntity;
        }

        public bool SaveBackLightMode(BacklightModeSettings blModeSetting, ref string errMsg)
        {
            U4PPSDataRepository dataRepository = null;
            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                dataRepository.BeginTransaction();
                // Same delete-then-insert replacement as SaveManDown, applied to the backlight
                // mode record inside one transaction.
                dataRepository.DeleteBacklightMode();
                dataRepository.Insert(blModeSetting);
                dataRepository.CommitTransaction();
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }

        public bool SaveBackLightClose(BacklightSetting blCloseSetting, ref string errMsg)
        {
            U4PPSDataRepository dataRepository = null;
            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                dataRepository.BeginTransaction();
                // Unlike SaveBackLightMode, the close setting goes through Update rather than a
                // delete followed by an insert.
                dataRepository.Update(blCloseSetting);
                dataRepository.CommitTransaction();
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }

        public CapturePhotoSettings GetCapturePhotoSettings()
        {
            U4PPSDataRepository dataRepository = null;
            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return dataRepository.GetCapturePhotoSettings();
            }
            catch
            {
                return null;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }

        public CapturePhotoSettings GetDefaultCapturePhoSetting()
        {
            CapturePhotoSettings defaultEntity = new CapturePhotoSettings();
            // Defaults include CameraId 1, a 200 by 140 resolution and DigitalZoom 10, with
            // Contract, Denoise, BitFormat and Brightness at 2 and every other field at 0.
            defaultEntity.CameraId = 1;
            defaultEntity.OpticalZoom = 0;
            defaultEntity.ShuttleMode = 0;
            defaultEntity.ExposeTriger = 0;
            defaultEntity.ISO = 0;
            defaultEntity.Aperture = 0;
            defaultEntity.ResolutionX = 200;
            defaultEntity.ResolutionY = 140;
            defaultEntity.DigitalZoom = 10;
            defaultEntity.WhiteBalance = 0;
            defaultEntity.Saturation = 0;
            defaultEntity.Contract = 2;
            defaultEntity.Denoise = 2;
            defaultEntity.Sharpness = 0;
            defaultEntity.ColorExpress = 0;
            defaultEntity.BitFormat = 2;
            defaultEntity.FrameRate = 0;
            defaultEntity.Brightness = 2;

            return defaultEntity;
        }

        public bool SaveCapturePhoto(CapturePhotoSettings capPhotoSetting, ref string errMsg)
        {
            U4PPSDataRepository dataRepository = null;
            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                dataRepository.BeginTransaction();
                // The single photo settings entity is written with Update inside its own
                // transaction; the exception text goes to errMsg on failure.
                dataRepository.Update(capPhotoSetting);
                dataRepository.CommitTransaction();
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }

        public MakePhoto GetMakePhotoSetting()
        {
            U4PPSDataRepository dataRepository = null;
            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return dataRepository.GetMakePhotoSetting();
            }
            catch
            {
                return null;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }

        public bool SaveMakePhoto(MakePhoto makePhoto, ref string errMsg)
        {
            U4PPSDataRepository dataRepository = null;
            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                dataRepository.BeginTransaction();
                // Same single-Update transaction as SaveCapturePhoto, for the MakePhoto entity.
                dataRepository.Update(makePhoto);
                dataRepository.CommitTransaction();
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }
        #endregion

        #region 音量

        public bool SaveAudioTone(List<AudioToneSetting> lstAudioTone, List<FuncClassToneVolume> lstFuncClassToneVolume, ref string errMsg)
        {
            U4PPSDataRepository dataRepository = null;
            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                dataRepository.BeginTransaction();
                // All tone updates and then all function-class volume updates share one
                // transaction and are committed together once both loops finish. An empty list
                // contributes no updates, while a null list throws inside the try and yields
                // false.
                foreach (var item in lstAudioTone)
                {
                    dataRepository.Update(item);
                }

                foreach (var item in lstFuncClassToneVolume)
                {
                    dataRepository.UpdateFuncClassToneVolume(item);
                }

                dataRepository.CommitTransaction();
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }

        public List<AudioToneSetting> GetAllAudioTone()
        {
            U4PPSDataRepository dataRepository = null;
            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return dataRepository.GetAllAudioTone();
            }
            catch
            {
                return null;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }
        #endregion

        #region DSP
        public bool GetAllDSPEngineerParams(out List<DSPEngineerParam> allDSPEngineerParams, out bool enableEngineerSetting, ref string errorMsg)
        {
            // The out parameters get values before the try, so they always hold something on
            // return. If GetEnableDSPEngineeringSetting throws, allDSPEngineerParams keeps the
            // list just read while the method returns false and enableEngineerSetting stays false.
            allDSPEngineerParams = null;
            enableEngineerSetting = false;
            U4PPSDataRepository dataRepository = null;
            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                allDSPEngineerParams = dataRepository.GetAllDSPEngineerParams();
                enableEngineerSetting = dataRepository.GetEnableDSPEngineeringSetting();

                return true;
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                return false;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }

        public bool SaveAllDSPEngineerParams(List<DSPEngineerParam> allParams, bool enableEngineerSetting, ref string errMsg)
        {
            U4PPSDataRepository dataRepository = null;
            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                dataRepository.BeginTransaction();
                // All stored DSP parameters are deleted, then each item of allParams is inserted
                // in list order, and the enable flag is written last, all inside one transaction
                // committed at the end.
                dataRepository.DeleteAllDSPEngineerParams();
                foreach (var item in allParams)
                {
                    dataRepository.InsertDSPEngineerPara(item);
                }

                // The flag is stored as an integer: true becomes 1 and false becomes 0.
                dataRepository.UpdateEnableDSPEngineerSetting(enableEngineerSetting == true ? 1 : 0);
                dataRepository.CommitTransaction();
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }
        #endregion

        #region LED
        /// <summary>
        /// 保存LED设置
        /// </summary>
        /// <param name="ledSetting"></param>
        /// <param name="errMsg"></param>
        /// <returns></returns>
        public bool SaveLEDSetting(LEDSetting ledSetting, ref string errMsg)
        {
            U4PPSDataRepository dataRepository = null;
            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // No transaction is opened at this level; the repository's SaveLEDSetting is
                // called on its own.
                dataRepository.SaveLEDSetting(ledSetting);
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }

        public LEDSetting GetLEDSetting()
        {
            U4PPSDataRepository dataRepository = null;
            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return dataRepository.GetLEDSetting();
            }
            catch (Exception)
            {
                return null;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }

        public bool SaveFixAlertTone(FixAlertToneSetting fixAlertTone, ref string errMsg)
        {
            U4PPSDataRepository dataRepository = null;
            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // UpdateFixAlertTone is called without a surrounding transaction, and only its
                // exception text reaches errMsg.
                dataRepository.UpdateFixAlertTone(fixAlertTone);
                return true;
            }
            catch (Exception ex)
            {
                errMsg = ex.Message;
                return false;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }

        public bool SetStandbyLED(StandbyLED standbyLED)
        {
            U4PPSDataRepository dataRepository = null;
            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // This method takes no error string, so a failure shows only as false and the
                // exception message is dropped.
                dataRepository.SetStandbyLED(standbyLED);
                return true;
            }
            catch
            {
                return false;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }

        public StandbyLED GetStandbyLED()
        {
            U4PPSDataRepository dataRepository = null;
            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return dataRepository.GetStandbyLED();
            }
            catch
            {
                return null;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }

        #endregion

        #region Debug Entry
        public List<DebugEntry> GetAllDebugEntry()
        {
            U4PPSDataRepository dataRepository = null;
            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Null on any exception, as with the other getters.
                return dataRepository.GetAllDebugEntry();
            }
            catch
            {
                return null;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }

        public bool SaveDebugEntry(List<DebugEntry> allDebugEntrys)
        {
            U4PPSDataRepository dataRepository = null;
            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Returns the repository's own bool, so false means either that the repository
                // reported false or that an exception was caught.
                return dataRepository.SaveDebugEntry(allDebugEntrys);
            }
           catch
            {
                return false;
            }
        }


        #endregion

        #region 辅助功能
        public List<FuncClassToneVolume> GetFuncClassToneVolume() 
        {
            U4PPSDataRepository dataRepository = null;
            try
            {
                dataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Reads the function-class tone volumes that SaveAudioTone writes through
                // UpdateFuncClassToneVolume.
                return dataRepository.GetFuncClassToneVolume();
            }
            catch
            {
                return null;
            }
            finally { if (dataRepository != null) dataRepository = null; }
        }

        public ScreenTimeout GetScreenTimeout()
        {
            // The repository is created before the try, so an exception from its constructor
            // reaches the caller instead of becoming null; only a failing GetScreenTimeout is
            // turned into null.
            U4PPSDataRepository dataReposition = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                return dataReposition.GetScreenTimeout();
            }
            catch
            {
                return null;
            }
        }

        public bool SaveScreenTimeout(ScreenTimeout entity, ref string errorMsg)
        {
            // As in GetScreenTimeout, construction happens outside the try, so only a failing
            // SaveScreenTimeout sets errorMsg and returns false.
            U4PPSDataRepository dataReposition = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
            try
            {
                dataReposition.SaveScreenTimeout(entity);
                return true;
            }
            catch (Exception ex)
            {
                errorMsg = ex.Message;
                return false;
            }
        }
        #endregion
    }
}
