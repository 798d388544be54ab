using System.Threading;
using System.IO;

using ValnoLiaLog.Log;

namespace LogExtraction
{
    /// <summary>
    /// Holds an exclusive handle on a file from a background thread until Unlock is called.
    /// </summary>
    public class FileLocker
    {
        private Thread m_thread;
        private string m_sFilePath;
        private bool m_bIsLocked;

        public FileLocker()
        {
        }

        public void SetLockedFilePath(string s)
        {
            m_sFilePath = s;
        }

        public string GetLockedFilePath()
        {
            return m_sFilePath;
        }

        public bool LockThread()
        {
            m_thread = new Thread(new ThreadStart(this.Lock));
            m_thread.IsBackground = true;
            // Set before the thread starts so that an early Unlock is not overwritten by it.
            m_bIsLocked = true;
            m_thread.Start();
            return true;
        }

        private void Lock()
        {
            if (!File.Exists(m_sFilePath))
            {
                Logger.WriteLog_ByLevel("FileLocker: File " + m_sFilePath + " does not exist.");
                return;
            }

            // FileShare.None blocks every other open of the file until this stream is disposed.
            // A file that is read-only or open elsewhere is not locked.
            try
            {
                using (FileStream fs = new FileStream(m_sFilePath, FileMode.Open, FileAccess.Write, FileShare.None))
                {
                    while (m_bIsLocked)
                    {
                        // The flag is polled every 100 ms, so releasing the file can take up to about
                        // that long.
                        Thread.Sleep(100);
                    }
                }
            }
            catch (System.Exception ex) when (ex is IOException || ex is System.UnauthorizedAccessException)
            {
                Logger.WriteLog_ByLevel("FileLocker: File " + m_sFilePath + " cannot be locked: " + ex.Message);
            }
        }

        public void Unlock()
        {
            m_bIsLocked = false;
            if (m_thread != null)
            {
                // Waits for the handle to close, so the file is free once Unlock returns.
                m_thread.Join();
                m_thread = null;
            }
        }
    }
}
