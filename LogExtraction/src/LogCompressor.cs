/*
 * Writes log files into zip archives in a saved directory, which starts as the working directory
 * at construction. CompressOneLog zips a single file into an archive named after it, while
 * CompressLogs packs every file queued by AddFileInfoToList into one named archive, each under its
 * own folder inside it, and then empties the queue. Both apply a password to the archive entries
 * when one is given.
 */
using System;
using System.Text;
using System.IO;
using System.Collections.Generic;
using Ionic.Zip;

using ValnoLiaLog.Log;

namespace LogExtraction
{
    public class LogCompressor
    {
        protected string m_sSavedDirectory;
        /// <summary>
        /// Files waiting for CompressLogs, each with the folder it is stored under inside the
        /// archive.
        /// </summary>
        protected List<CompressedFileInfo> m_lstLogPath = new List<CompressedFileInfo>();

        public LogCompressor()
        {
            m_sSavedDirectory = Directory.GetCurrentDirectory();
        }

        public void AddFileInfoToList(string sFileName, string sFileSavedFolderName)
        {
            m_lstLogPath.Add(new CompressedFileInfo(sFileName, sFileSavedFolderName));
        }

        public bool CompressOneLog(string sLogPath, string sPassword = "")
        {
            if (String.IsNullOrEmpty(m_sSavedDirectory))
            {
                // An empty saved directory is replaced by the log's own directory and stays that
                // way for later calls.
                m_sSavedDirectory = Path.GetDirectoryName(sLogPath);
            }
            else
            {
                if (!Directory.Exists(m_sSavedDirectory))
                {
                    return false;
                }
            }

            // A backslash is added only when the directory does not already end in a separator,
            // e.g. C:\logs with app.log gives C:\logs\app.zip.
            StringBuilder sb = new StringBuilder(m_sSavedDirectory + ((m_sSavedDirectory[m_sSavedDirectory.Length - 1] == '\\' ||
                m_sSavedDirectory[m_sSavedDirectory.Length - 1] == '/') ? "" : "\\") + Path.GetFileNameWithoutExtension(sLogPath) + ".zip");
            ZipFile zip = new ZipFile(sb.ToString());
            // A missing log returns false and no archive is saved.
            if (File.Exists(sLogPath))
            {
                if (!String.IsNullOrEmpty(sPassword))
                {
                    // The password is set before the file is added, so the added entry is
                    // encrypted with it.
                    zip.Password = sPassword;
                }

                zip.AddFile(sLogPath);
                zip.Save();
                return true;
            }
            return false;
        }

        public bool CompressLogs(string sCompressedFilePath, string sPassword)
        {
            // Unlike CompressOneLog, an empty or missing saved directory is not replaced here; the
            // call just returns false.
            if (!Directory.Exists(m_sSavedDirectory))
            {
                Logger.WriteLog_ByLevel("Compress log: Saved directory " + m_sSavedDirectory + " does not exist.");
                return false;
            }

            Logger.WriteLog_ByLevel("Compressed log file location: " + m_sSavedDirectory + ((m_sSavedDirectory[m_sSavedDirectory.Length - 1] == '\\' ||
                m_sSavedDirectory[m_sSavedDirectory.Length - 1] == '/') ? "" : "\\") + sCompressedFilePath);
            using (ZipFile zip = new ZipFile(m_sSavedDirectory + ((m_sSavedDirectory[m_sSavedDirectory.Length - 1] == '\\' ||
                m_sSavedDirectory[m_sSavedDirectory.Length - 1] == '/') ? "" : "\\") + sCompressedFilePath))
            {
                if (!String.IsNullOrEmpty(sPassword))
                {
                    zip.Password = sPassword;
                }

                foreach (CompressedFileInfo sFilePath in m_lstLogPath)
                {
                    // Missing files and files whose addition throws are logged and skipped, so the
                    // archive is still saved with the rest and the method returns true.
                    if (File.Exists(sFilePath.CompressedFilePath))
                    {
                        try
                        {
                            if (!zip.ContainsEntry(sFilePath.CompressedFilePath))
                            {
                                zip.AddItem(sFilePath.CompressedFilePath, sFilePath.CompressedFileSavedFolderName);
                            }
                        }
                        catch (System.Exception ex)
                        {
                            Logger.WriteLog_ByLevel(String.Format("Zip exception: {0}", ex.Message), DebugLevel.Warning);
                        }
                    }
                    else
                    {
                        Logger.WriteLog_ByLevel("Compress log: file " + sFilePath.CompressedFilePath + " does not exist.");
                    }
                }

                zip.Save();
                // The queue is emptied only after Save returns, so a throw from Save leaves the
                // queued files in place.
                m_lstLogPath.Clear();
            }

            return true;
        }

        public void SetSavedDirectory(String sSavedDir)
        {
            m_sSavedDirectory = sSavedDir;
        }
    }

    /// <summary>
    /// Pairs a file path on disk with the folder name it is stored under inside the archive.
    /// </summary>
    public struct CompressedFileInfo
    {
        public string CompressedFilePath;
        public string CompressedFileSavedFolderName;

        public CompressedFileInfo(string fileName, string folderName)
        {
            CompressedFilePath = fileName;
            CompressedFileSavedFolderName = folderName;
        }
    }
}
