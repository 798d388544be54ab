/*
 * Collects paths of log files on a device and deletes them there in one pass. SetupLogCleaner
 * binds the device and empties the list, AddDeletedLogToList queues paths, and
 * DeleteAllDeletedLogsFromPager works through the queue.
 */
using System;
using System.Collections.Generic;

using ValnoLiaLog.Log;
using ValnoLia.U3.BussinessLayer;
using Ionic.Zip;

namespace LogExtraction
{
    public class LogCleaner
    {
        private U3Device m_PagerDevice;
        protected List<string> m_deletedLogList = new List<string>();

        public LogCleaner()
        {
        }

        public void SetupLogCleaner(U3Device d)
        {
            m_PagerDevice = d;
            // Rebinding discards any paths queued for the previous device.
            m_deletedLogList.Clear();
        }

        public void AddDeletedLogToList(string sLogPath)
        {
            m_deletedLogList.Add(sLogPath);
        }

        public Boolean DeleteAllDeletedLogsFromPager()
        {
            if (m_PagerDevice == null)
            {
                Logger.WriteLog_ByLevel("Unable to delete file - Pager device is not initialized.");
                return false;
            }

            // A failed deletion is logged and the loop goes on, so one bad path does not stop the
            // rest; the list is kept afterwards, and an empty list returns true.
            Boolean bIsOk = true;
            foreach (string sLogPath in m_deletedLogList)
            {
                Logger.WriteLog_ByLevel("Delete log file " + sLogPath);
                if (!m_PagerDevice.DeleteU3File(sLogPath))
                {
                    Logger.WriteLog_ByLevel("Delete log file " + sLogPath + " failed.", DebugLevel.Warning);
                    bIsOk = false;
                }
            }

            return bIsOk;
        }
    }
}
