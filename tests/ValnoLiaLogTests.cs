/*
 * Checks two logging helpers: that UnicityNo ids start with the given lead code, are 33 characters
 * long for a one-letter code and differ between calls, and that Logger and ErrorLog lines reach
 * Logger.LogFilePath tagged with their level.
 */
using System;
using System.IO;
using ValnoLiaLog;
using ValnoLiaLog.Log;
using Xunit;

namespace Tests
{
    public class ValnoLiaLogTests
    {
        [Fact]
        public void UnicityNo_GivesDistinctIdsWithLeadCode()
        {
            string a = UnicityNo.GetUnicityNo("U"), b = UnicityNo.GetUnicityNo("U");
            Assert.StartsWith("U", a);
            Assert.Equal(33, a.Length);
            Assert.NotEqual(a, b);
        }

        [Fact]
        public void LogLines_LandInTheLogFile()
        {
            // A fresh mark lets the lines be found even when the log file already holds earlier
            // output.
            string mark = Guid.NewGuid().ToString("N");
            Logger.WriteLog_ByLevel("info " + mark, DebugLevel.DebugLevel_Info);
            ErrorLog.WriteLog("error " + mark);
            string text = File.ReadAllText(Logger.LogFilePath);
            Assert.Contains("[DebugLevel_Info] info " + mark, text);
            Assert.Contains("[DebugLevel_Error] error " + mark, text);
        }
    }
}
