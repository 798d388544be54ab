using System;
using System.IO;

namespace ValnoLiaLog.Log
{
    /// <summary>
    /// Writes log lines to Log\yyyyMMdd.log in the program's folder.
    /// </summary>
    public static class Logger
    {
        private static readonly object SyncRoot = new object();

        public static string LogFolder
        {
            get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Log"); }
        }

        public static string LogFilePath
        {
            get { return Path.Combine(LogFolder, DateTime.Now.ToString("yyyyMMdd") + ".log"); }
        }

        public static void WriteLog_ByLevel(string message)
        {
            WriteLog_ByLevel(message, DebugLevel.Debug);
        }

        public static void WriteLog_ByLevel(string message, DebugLevel level)
        {
            try
            {
                lock (SyncRoot)
                {
                    Directory.CreateDirectory(LogFolder);
                    File.AppendAllText(LogFilePath, string.Format("{0:yyyy-MM-dd HH:mm:ss.fff} [{1}] {2}{3}",
                        DateTime.Now, level, message, Environment.NewLine));
                }
            }
            catch (IOException)
            {
                // A log line that can't be written must not stop the program.
            }
            catch (UnauthorizedAccessException)
            {
            }
        }
    }

    /// <summary>
    /// Error and trace lines of the device layer and the forms, in the same log file.
    /// </summary>
    public static class ErrorLog
    {
        public static void WriteLog(string message)
        {
            Logger.WriteLog_ByLevel(message, DebugLevel.DebugLevel_Error);
        }
    }
}
