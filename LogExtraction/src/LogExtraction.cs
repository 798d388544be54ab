using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Reflection;
using System.Text;

using ValnoLiaLog.Log;
using ValnoLia.U3.BussinessLayer;
using PelsaVan;

namespace LogExtraction
{
    /// <summary>
    /// Pulls the logs of the connected pager, zips them with a report of the user's data, the
    /// attached files and the voice records, and uploads the zip to the FTP host chosen in the
    /// settings (BulletinBoard "FtpHost").
    /// </summary>
    public class LogExtraction
    {
        #region field

        /// <summary>
        /// The pager's log files, read after it has answered the dump command (which writes them
        /// for the days asked).
        /// </summary>
        private static readonly string[] PAGER_LOG_FILES = { "/userdata/log/syslog", "/userdata/log/dspdump" };

        private static LogExtraction m_instance;

        private string m_sZippedPagerLogPath = "";

        /// <summary>
        /// Progress of DoUploadPagerLogWork, pushed to its subscribers while the work runs.
        /// </summary>
        public ShowProgress progressUpdater = new ShowProgress();

        #endregion

        #region types

        /// <summary>
        /// What the user and the pager tell about the problem; written to the report in this order.
        /// </summary>
        public class InformationData
        {
            public string CompanyName;
            public string CustomerName;
            public string PhoneNumber;
            public string City;
            public string Email;
            public string SystemEnvironment;
            public string ModelNumber;
            public string SerialNumber;
            public string ImageVersion;
            public string ZoneChannel;
            public string Description;
            public string LocalDateTime;
            /// <summary>
            /// Logs of the last days to pull, 0 for all.
            /// </summary>
            public byte LogFilterDays;
            /// <summary>
            /// Logs older than these days are deleted on the pager, 0 for none.
            /// </summary>
            public byte LogCleanDays;
        }

        public enum ProcessStatus
        {
            OK,
            GETLOG_OK_SEND_OK,
            GETLOG_OK_SEND_OKPartially,
            GENERATE_LOCAL_ZIP_OK,
            WEB_ACCESS_FAILURE,
            CREATE_REPORT_FAILURE,
            PULL_LOG_FAILURE,
            UPLOAD_FTP_FAIL,
            UPLOAD_ATTACH_FAILURE,
            UPLOAD_LOG_FAILURE,
            GETLOG_OK_SEND_PARTIALLY,
            OK_BUT_NO_USERDATA,
            GET_INFO_FAILURE,
            UNSUPPORTED_DEVICE,
            SOME_FILE_NOT_FOUND,
            SOME_FILE_COPY_FAIL,
        }

        #endregion

        #region constructor

        private LogExtraction()
        {
        }

        public static LogExtraction GetInstance()
        {
            if (m_instance == null)
            {
                m_instance = new LogExtraction();
            }
            return m_instance;
        }

        #endregion

        #region public function

        /// <summary>
        /// The zip of the last run, kept on this computer (so it can be sent by hand when the upload
        /// fails); empty when the run made none.
        /// </summary>
        public string GetZippedPagerLogPath()
        {
            return m_sZippedPagerLogPath;
        }

        public ProcessStatus DoUploadPagerLogWork(InformationData data, List<string> attachedFiles, string voiceDir)
        {
            progressUpdater.StartConstantWork();
            try
            {
                return UploadPagerLog(data, attachedFiles, voiceDir);
            }
            finally
            {
                // The last state reaches the subscribers even if the timer has not ticked since.
                progressUpdater.UpdateProgressPercentage(null, null);
                progressUpdater.StopConstantWork();
            }
        }

        #endregion

        #region private function

        private void SetProgress(int percentage, string sDescription)
        {
            Logger.WriteLog_ByLevel(String.Format("Upload pager log: {0}% {1}", percentage, sDescription));
            progressUpdater.percentage = percentage;
            progressUpdater.SetDescription(sDescription);
        }

        private ProcessStatus UploadPagerLog(InformationData data, List<string> attachedFiles, string voiceDir)
        {
            m_sZippedPagerLogPath = "";
            SetProgress(0, "Get pager information.");
            List<U3Device> devices = U3DeviceList.Instance.Devices;
            U3Device device = devices.Count > 0 ? devices[0] : null;
            if (device == null || device.DeviceInfo == null)
                return ProcessStatus.GET_INFO_FAILURE;

            DeviceType deviceType = GetDeviceType(device.DeviceInfo.ModelNO);
            if (deviceType == DeviceType.DeviceType_None)
                return ProcessStatus.UNSUPPORTED_DEVICE;

            SetProgress(10, "Ask the pager for its logs.");
            if (!UdpClient.GetInstance().SendDspDumpCmd(deviceType, UdpClient.eDebugCmd.eDebugCmd_getDumpData, device.DeviceInfo.SWVersion, data.LogFilterDays, data.LogCleanDays))
                return ProcessStatus.PULL_LOG_FAILURE;

            // The logs and the report of one run go to a folder of their own, named as the zip.
            string sLogDir = Path.Combine(Directory.GetCurrentDirectory(), "temp", "PagerLog");
            string sZipName = String.Format("{0}_{1}", data.SerialNumber, DateTime.Now.ToString("yyyyMMddHHmmss"));
            string sWorkDir = Path.Combine(sLogDir, sZipName);
            Directory.CreateDirectory(sWorkDir);
            try
            {
                LogCompressor compressor = new LogCompressor();
                compressor.SetSavedDirectory(sLogDir + Path.DirectorySeparatorChar);

                SetProgress(20, "Pull logs from the pager.");
                foreach (string sPagerLog in PAGER_LOG_FILES)
                {
                    byte[] contents = device.ReadU3Parameters(sPagerLog);
                    if (contents == null)
                    {
                        Logger.WriteLog_ByLevel("Pager log " + sPagerLog + " not found.", DebugLevel.Warning);
                        return ProcessStatus.SOME_FILE_NOT_FOUND;
                    }
                    string sLocalLog = Path.Combine(sWorkDir, Path.GetFileName(sPagerLog));
                    try
                    {
                        File.WriteAllBytes(sLocalLog, contents);
                    }
                    catch (IOException ex)
                    {
                        Logger.WriteLog_ByLevel("Save pager log " + sLocalLog + " failed: " + ex.Message, DebugLevel.Warning);
                        return ProcessStatus.SOME_FILE_COPY_FAIL;
                    }
                    compressor.AddFileInfoToList(sLocalLog, "PagerLog");
                }

                SetProgress(50, "Create report.");
                string sReport = Path.Combine(sWorkDir, "Report.txt");
                if (!CreateReport(data, sReport))
                    return ProcessStatus.CREATE_REPORT_FAILURE;
                compressor.AddFileInfoToList(sReport, "");
                foreach (string sAttachedFile in attachedFiles)
                {
                    compressor.AddFileInfoToList(sAttachedFile, "Attachment");
                }
                string[] voices = Directory.Exists(voiceDir) ? Directory.GetFiles(voiceDir, "*.wav") : new string[0];
                foreach (string sVoice in voices)
                {
                    compressor.AddFileInfoToList(sVoice, "VoiceRecord");
                }

                SetProgress(60, "Compress logs.");
                // The zip holds the report and all that goes with it.
                if (!compressor.CompressLogs(sZipName + ".zip", ""))
                    return ProcessStatus.CREATE_REPORT_FAILURE;
                m_sZippedPagerLogPath = Path.Combine(sLogDir, sZipName + ".zip");
                // The zip holds the voice records now: they leave the folder, so no later upload sends them again.
                foreach (string sVoice in voices)
                {
                    File.Delete(sVoice);
                }
            }
            finally
            {
                Directory.Delete(sWorkDir, true);
            }

            SetProgress(70, "Upload logs.");
            ProcessStatus status = UploadZip();
            if (status != ProcessStatus.GETLOG_OK_SEND_OK)
                return status;

            if (Convert.ToInt32(BulletinBoard.Instance.Informations["DeviceLogCleanOption"].ItemValue) != 0)
            {
                SetProgress(90, "Delete uploaded logs on the pager.");
                LogCleaner cleaner = new LogCleaner();
                cleaner.SetupLogCleaner(device);
                foreach (string sPagerLog in PAGER_LOG_FILES)
                {
                    cleaner.AddDeletedLogToList(sPagerLog);
                }
                if (!cleaner.DeleteAllDeletedLogsFromPager())
                    status = ProcessStatus.GETLOG_OK_SEND_OKPartially;
            }
            SetProgress(100, "Done.");
            return status;
        }

        /// <summary>
        /// The series that the model number names: G for Gx, or U3, U4, M2.
        /// </summary>
        private static DeviceType GetDeviceType(string sModelNumber)
        {
            if (sModelNumber.StartsWith("G"))
                return DeviceType.DeviceType_Gx;
            if (sModelNumber.StartsWith("U3"))
                return DeviceType.DeviceType_U3;
            if (sModelNumber.StartsWith("U4"))
                return DeviceType.DeviceType_U4;
            if (sModelNumber.StartsWith("M2"))
                return DeviceType.DeviceType_M2;
            return DeviceType.DeviceType_None;
        }

        /// <summary>
        /// One line for each item of the data, e.g. "City: Taipei".
        /// </summary>
        private static bool CreateReport(InformationData data, string sReportPath)
        {
            StringBuilder sb = new StringBuilder();
            foreach (FieldInfo field in typeof(InformationData).GetFields())
            {
                sb.AppendLine(field.Name + ": " + field.GetValue(data));
            }
            try
            {
                File.WriteAllText(sReportPath, sb.ToString());
                return true;
            }
            catch (IOException ex)
            {
                Logger.WriteLog_ByLevel("Create report failed: " + ex.Message, DebugLevel.Warning);
                return false;
            }
        }

        /// <summary>
        /// Tries each host of "FtpHost" (hosts are separated by ';') until one holds the whole zip.
        /// The zip is locked while it is uploaded.
        /// </summary>
        private ProcessStatus UploadZip()
        {
            string sUserName = ConfigAgent.GetInstance().GetConfigValueByKey("FtpUserName");
            string sPassword = ConfigAgent.GetInstance().GetConfigValueByKey("FtpPassword");
            byte[] contents = File.ReadAllBytes(m_sZippedPagerLogPath);
            FileLocker locker = new FileLocker();
            locker.SetLockedFilePath(m_sZippedPagerLogPath);
            locker.LockThread();
            try
            {
                ProcessStatus status = ProcessStatus.UPLOAD_FTP_FAIL;
                foreach (string sHost in BulletinBoard.Instance.Informations["FtpHost"].ItemValue.ToString().Split(';'))
                {
                    string sFtpFilePath = String.Format("ftp://{0}/{1}", sHost, Path.GetFileName(m_sZippedPagerLogPath));
                    try
                    {
                        FtpWebRequest request = (FtpWebRequest)WebRequest.Create(new Uri(sFtpFilePath));
                        request.Proxy = null;
                        request.Credentials = new NetworkCredential(sUserName, sPassword);
                        request.Method = WebRequestMethods.Ftp.UploadFile;
                        using (Stream stream = request.GetRequestStream())
                        {
                            stream.Write(contents, 0, contents.Length);
                        }
                        request.GetResponse().Close();
                    }
                    catch (WebException ex)
                    {
                        Logger.WriteLog_ByLevel(String.Format("Upload {0} failed: {1}", sFtpFilePath, ex.Message), DebugLevel.Warning);
                        continue;
                    }
                    if (FtpTools.GetFileSizeOnFtp(sFtpFilePath, sUserName, sPassword) == contents.Length)
                        return ProcessStatus.GETLOG_OK_SEND_OK;
                    Logger.WriteLog_ByLevel("Uploaded file size differs: " + sFtpFilePath, DebugLevel.Warning);
                    status = ProcessStatus.UPLOAD_LOG_FAILURE;
                }
                return status;
            }
            finally
            {
                locker.Unlock();
            }
        }

        #endregion
    }
}
