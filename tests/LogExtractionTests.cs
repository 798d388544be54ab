using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using Ionic.Zip;
using LogExtraction;
using PelsaVan;
using ValnoLia.U3.BussinessLayer;
using Xunit;
using Extraction = LogExtraction.LogExtraction;

namespace Tests
{
    public class LogExtractionTests
    {
        // Where the local SMTP server that build.sh starts keeps the mail.
        static readonly string MailDir = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "..", "run", "mail", "new");

        [Fact]
        public void LogCompressor_ZipsQueuedLogs_WithAndWithoutPassword()
        {
            using (var t = new TempFolder())
            {
                File.WriteAllText(t.File("a.log"), "pager log");
                var c = new LogCompressor();
                c.SetSavedDirectory(t.Path);
                // The folder argument becomes the entry's directory inside the archive, as
                // logs/a.log shows below.
                c.AddFileInfoToList(t.File("a.log"), "logs");
                // A queued file that does not exist is skipped without failing the compression, so
                // plain.zip ends up with one entry.
                c.AddFileInfoToList(t.File("missing.log"), "logs");
                Assert.True(c.CompressLogs("plain.zip", ""));
                // a.log is queued again before the second archive, and locked.zip is checked to
                // hold exactly one entry.
                c.AddFileInfoToList(t.File("a.log"), "logs");
                Assert.True(c.CompressLogs("locked.zip", "pw"));

                using (var plain = ZipFile.Read(t.File("plain.zip")))
                using (var locked = ZipFile.Read(t.File("locked.zip")))
                {
                    Assert.Equal(new[] { "logs/a.log" }, plain.EntryFileNames.ToArray());
                    // An empty password leaves the entry unencrypted, while "pw" encrypts it, so
                    // extracting without a password throws.
                    Assert.False(plain["logs/a.log"].UsesEncryption);
                    Assert.Single(locked.Entries);
                    Assert.Throws<BadPasswordException>(() => locked["logs/a.log"].Extract(new MemoryStream()));
                    var text = new MemoryStream();
                    locked["logs/a.log"].ExtractWithPassword(text, "pw");
                    Assert.Equal("pager log", System.Text.Encoding.UTF8.GetString(text.ToArray()));
                }
                // Pointing the saved directory at a folder that does not exist makes CompressLogs
                // return false.
                c.SetSavedDirectory(t.File("none"));
                Assert.False(c.CompressLogs("x.zip", ""));
            }
        }

        [Fact]
        public void EmailSender_MailsTheAttachment_AndAnInvalidSenderFails()
        {
            using (var t = new TempFolder())
            {
                // A unique attachment name lets the test pick its own message out of whatever the
                // mail folder already holds.
                string name = Guid.NewGuid().ToString("N") + ".txt";
                File.WriteAllText(t.File(name), "report");
                // mail.u4pps.test is this machine (build.sh), where the SMTP server keeps the mail.
                var sender = new EmailSender("support@u4pps.test", "pw", "lead@u4pps.test;dev@u4pps.test", "Logs", "body");
                Assert.True(sender.AddAttachment(t.File(name)));
                // A missing file is refused at AddAttachment, before any sending.
                Assert.False(sender.AddAttachment(t.File("missing.txt")));
                Assert.True(sender.SendEmail());
                string mail = Directory.GetFiles(MailDir).Select(File.ReadAllText).Single(m => m.Contains(name));
                // Recipients are split on the semicolon, so the second one must also appear in the
                // delivered message.
                Assert.Contains("dev@u4pps.test", mail);

                // A sender with no at sign makes SendEmail return false instead of throwing.
                Assert.False(new EmailSender("support.u4pps.test", "pw", "lead@u4pps.test", "Logs").SendEmail());
            }
        }

        [Fact]
        public void FileLocker_BlocksTheFileUntilUnlocked()
        {
            using (var t = new TempFolder())
            {
                File.WriteAllText(t.File("a.zip"), "zip");
                var locker = new FileLocker();
                locker.SetLockedFilePath(t.File("a.zip"));
                locker.LockThread();
                bool blocked = false;
                // Polls up to 50 times at 100 ms, so the locking thread gets about five seconds to
                // take the file.
                for (int i = 0; i < 50 && !blocked; i++)
                {
                    Thread.Sleep(100); // the locking thread opens the file first (an open at the same time fails it)
                    try { File.OpenWrite(t.File("a.zip")).Dispose(); }
                    catch (IOException) { blocked = true; }
                }
                Assert.True(blocked);
                locker.Unlock();
                // After Unlock the file opens for writing again, so the lock is fully released.
                File.OpenWrite(t.File("a.zip")).Dispose();
                // An Unlock that comes before the locking thread runs still ends it.
                locker.LockThread();
                locker.Unlock();
                // A file that is open elsewhere is left unlocked, and the program goes on.
                using (File.Open(t.File("a.zip"), FileMode.Open, FileAccess.Read, FileShare.Read))
                {
                    locker.LockThread();
                    locker.Unlock();
                }
            }
        }

        [Fact]
        public void ConfigAgent_ReadsAKey()
        {
            // Reads the value from the test configuration, which points the device at the local
            // machine.
            Assert.Equal("127.0.0.1", ConfigAgent.GetInstance().GetConfigValueByKey("DeviceIP"));
        }

        [Fact]
        public void ColorfulTextParser_SplitsColouredText()
        {
            // The tags arrive HTML-escaped, and text before the first tag ("x") is dropped. Each
            // part runs from its tag to the next one and keeps its trailing space.
            var parts = ColorfulTextParser.GetInstance().ParseColoredString("x&lt;#FF0000&gt;Unknown. &lt;#000000&gt;Call us.");
            Assert.Equal(new[] { "#FF0000:Unknown. ", "#000000:Call us." }, parts.Select(p => p.sColorRGB + ":" + p.sMsg).ToArray());
        }

        [Fact]
        public void VoiceConverter_DecodesG729FramesToWav()
        {
            using (var t = new TempFolder())
            {
                // 25 frames of 10 bytes: 0.25 s, 2000 samples of 16 bits.
                var frames = new byte[250];
                // A fixed seed gives the same frames on every run.
                new Random(7).NextBytes(frames);
                File.WriteAllBytes(t.File("voice.g729"), frames);
                Assert.True(VoiceConverter.ConvertG729ToWav(t.File("voice.g729")));
                // Without a name, the output is the input path plus ".wav"; with a name, it goes
                // to that file.
                Assert.True(VoiceConverter.ConvertG729ToWav(t.File("voice.g729"), "named.wav"));
                // A missing input returns false.
                Assert.False(VoiceConverter.ConvertG729ToWav(t.File("missing.g729")));

                byte[] wav = File.ReadAllBytes(t.File("voice.g729.wav"));
                // A 44-byte header plus 2000 samples of 2 bytes, for 4044 bytes in all.
                Assert.Equal(44 + 4000, wav.Length);
                // The chunk tags sit at offsets 0, 8, 12 and 36; the data length follows at offset
                // 40.
                Assert.Equal("RIFFWAVEfmt data", string.Concat(new[] { 0, 8, 12, 36 }.Select(i => System.Text.Encoding.ASCII.GetString(wav, i, 4))));
                Assert.Equal(4000, BitConverter.ToInt32(wav, 40));
                // At least one non-zero sample shows that real audio was decoded, not just silence
                // written.
                Assert.Contains(wav.Skip(44), b => b != 0);
                Assert.Equal(wav, File.ReadAllBytes(t.File("named.wav")));
            }
        }

        [Fact]
        public void FtpTools_GetsTheSizeOfAFileOnTheServer()
        {
            string name = Guid.NewGuid().ToString("N") + ".zip";
            using (var ftp = new System.Net.WebClient { Credentials = new System.Net.NetworkCredential("u4pps", "u4pps") })
                ftp.UploadData("ftp://127.0.0.1/" + name, new byte[1234]);
            Assert.Equal(1234, FtpTools.GetFileSizeOnFtp("ftp://127.0.0.1/" + name, "u4pps", "u4pps"));
            // A file that is not on the server reports size 0 instead of throwing.
            Assert.Equal(0, FtpTools.GetFileSizeOnFtp("ftp://127.0.0.1/missing.zip", "u4pps", "u4pps"));
        }

        [Fact]
        public void UdpClient_GetsTheDumpCommandAnswered()
        {
            using (var t = new TempFolder())
            {
                using (var pager = new PagerStandIn(t.Path))
                {
                    Assert.True(UdpClient.GetInstance().SendDspDumpCmd(DeviceType.DeviceType_Gx, UdpClient.eDebugCmd.eDebugCmd_getDumpData, "V1.30", 7, 30));
                    pager.WaitFor("debug command 34 [7, 30]");
                    // U4 gets the simple debug log; a version before V1.30 gets no days.
                    Assert.True(UdpClient.GetInstance().SendDspDumpCmd(DeviceType.DeviceType_U4, UdpClient.eDebugCmd.eDebugCmd_getDumpData, "V1.2", 7, 30));
                    pager.WaitFor("debug command 33 []");
                }
                Assert.False(UdpClient.GetInstance().SendDspDumpCmd(DeviceType.DeviceType_Gx, UdpClient.eDebugCmd.eDebugCmd_getDumpData));
            }
        }

        [Fact]
        public void LogCleaner_DeletesTheQueuedFilesOnThePager()
        {
            using (var t = new TempFolder())
            using (new PagerStandIn(t.Path))
            {
                Directory.CreateDirectory(t.File("userdata"));
                File.WriteAllText(t.File("userdata/a.log"), "a");
                File.WriteAllText(t.File("userdata/b.log"), "b");
                var cleaner = new LogCleaner();
                cleaner.AddDeletedLogToList("/userdata/b.log");
                // With no device set up, deleting fails.
                Assert.False(cleaner.DeleteAllDeletedLogsFromPager());

                var device = new U3Device(ProtocolType.HighProtocol);
                device.HandsShake();
                cleaner.SetupLogCleaner(device);
                cleaner.AddDeletedLogToList("/userdata/missing.log");
                cleaner.AddDeletedLogToList("/userdata/a.log");
                // The missing file makes the result false, yet a.log is still deleted. b.log,
                // queued before setup, is still there afterwards.
                Assert.False(cleaner.DeleteAllDeletedLogsFromPager());
                Assert.False(File.Exists(t.File("userdata/a.log")));
                Assert.True(File.Exists(t.File("userdata/b.log")));
                device.Close();
            }
        }

        /// <summary>
        /// A pager folder with the two logs that LogExtraction pulls.
        /// </summary>
        internal static TempFolder PagerWithLogs()
        {
            var pager = new TempFolder();
            Directory.CreateDirectory(pager.File("userdata/log"));
            File.WriteAllText(pager.File("userdata/log/syslog"), "system log");
            File.WriteAllText(pager.File("userdata/log/dspdump"), "dsp dump");
            return pager;
        }

        internal static void OnBoard(string name, object value)
        {
            // Adds the item on first use and then always sets the value, so repeated calls from
            // different tests overwrite each other.
            if (!BulletinBoard.Instance.Informations.ContainsKey(name))
                BulletinBoard.Instance.Informations.Add(name, new BulletinItem(name, value));
            BulletinBoard.Instance.Informations[name].ItemValue = value;
        }

        /// <summary>
        /// Runs the upload in the folder work (where it keeps its zip), with the pager found when
        /// connected is true.
        /// </summary>
        private static Extraction.ProcessStatus Upload(TempFolder work, bool connected, List<string> attached = null, string voiceDir = "none")
        {
            // Waits for the network scan to find the pager, or to drop it, before uploading, so
            // the result does not depend on scan timing.
            PagerStandIn.Until(() => U3DeviceList.Instance.NETDevices.Count == (connected ? 1 : 0));
            // LogFilterDays 7 and LogCleanDays 3 reach the pager as the [7, 3] arguments of debug
            // command 34.
            var data = new Extraction.InformationData { SerialNumber = "AG00000001", City = "Taipei", LogFilterDays = 7, LogCleanDays = 3 };
            string cwd = Directory.GetCurrentDirectory();
            // The extraction writes its zip relative to the current directory. Switching to work
            // keeps it in the temp folder, and finally restores the directory even when the work
            // throws.
            Directory.SetCurrentDirectory(work.Path);
            try
            {
                return Extraction.GetInstance().DoUploadPagerLogWork(data, attached ?? new List<string>(), voiceDir);
            }
            finally
            {
                Directory.SetCurrentDirectory(cwd);
            }
        }

        [Fact]
        public void LogExtraction_UploadsThePagerLogsWithReportAttachmentAndVoice_ThenCleansThePager()
        {
            var progress = new List<string>();
            // Progress callbacks may come from another thread, so the list is locked on both write
            // and read.
            ShowProgress.Delegate_ShowPercentage onProgress = (s, i) => { lock (progress) progress.Add(i + " " + s); };
            Extraction.GetInstance().progressUpdater.SendShowPercentageRequest += onProgress;
            using (var work = new TempFolder())
            using (var pagerDir = PagerWithLogs())
            using (var pager = new PagerStandIn(pagerDir.Path))
            {
                File.WriteAllText(work.File("note.txt"), "attached");
                File.WriteAllText(work.File("rec.wav"), "voice");
                File.WriteAllText(work.File("dispatchCenterBox.db"), "db");
                // The first host is down, so the second takes the upload.
                OnBoard("FtpHost", "127.0.0.1:1;127.0.0.1");
                // With cleaning on, a successful upload removes the logs from the pager, which is
                // checked further down.
                OnBoard("DeviceLogCleanOption", 1);
                // Starts the network scan that Upload waits on to see the pager.
                U3DeviceList.Instance.PingNetWorkThread();

                // note.txt goes in as an attachment and work is the voice folder. Of its files,
                // only rec.wav shows up in the archive, under VoiceRecord.
                Assert.Equal(Extraction.ProcessStatus.GETLOG_OK_SEND_OK, Upload(work, true, new List<string> { work.File("note.txt") }, work.Path));
                // Unsubscribes before the waits below, so later progress from the singleton does
                // not reach this list.
                Extraction.GetInstance().progressUpdater.SendShowPercentageRequest -= onProgress;
                pager.WaitFor("debug command 34 [7, 3]");

                string zip = Extraction.GetInstance().GetZippedPagerLogPath();
                using (var ftp = new System.Net.WebClient { Credentials = new System.Net.NetworkCredential("u4pps", "u4pps") })
                    Assert.Equal(File.ReadAllBytes(zip), ftp.DownloadData("ftp://127.0.0.1/" + Path.GetFileName(zip)));
                using (var z = ZipFile.Read(zip))
                {
                    Assert.Equal(new[] { "Attachment/note.txt", "PagerLog/dspdump", "PagerLog/syslog", "Report.txt", "VoiceRecord/rec.wav" }, z.EntryFileNames.OrderBy(n => n).ToArray());
                    var report = new MemoryStream();
                    z["Report.txt"].Extract(report);
                    string text = System.Text.Encoding.UTF8.GetString(report.ToArray());
                    Assert.Contains("City: Taipei", text);
                    Assert.Contains("LogFilterDays: 7", text);
                }
                Assert.False(File.Exists(pagerDir.File("userdata/log/syslog")));
                lock (progress)
                    Assert.Equal("100 Done.", progress.Last());
            }
        }

        [Fact]
        public void LogExtraction_KeepsTheZipWhenTheFtpServerIsDown_AndFailsOnAMissingLogOrNoPager()
        {
            using (var work = new TempFolder())
            using (var pagerDir = PagerWithLogs())
            {
                // Port 1 refuses the connection, so this upload always fails.
                OnBoard("FtpHost", "127.0.0.1:1");
                OnBoard("DeviceLogCleanOption", 1);
                using (new PagerStandIn(pagerDir.Path))
                {
                    U3DeviceList.Instance.PingNetWorkThread();
                    Assert.Equal(Extraction.ProcessStatus.UPLOAD_FTP_FAIL, Upload(work, true));
                    string zip = Extraction.GetInstance().GetZippedPagerLogPath();
                    // A failed upload keeps the zip, still in the work folder.
                    Assert.StartsWith(work.Path, zip);
                    using (var z = ZipFile.Read(zip))
                        Assert.Equal(new[] { "PagerLog/dspdump", "PagerLog/syslog", "Report.txt" }, z.EntryFileNames.OrderBy(n => n).ToArray());
                    // Cleaning is on, but the pager logs stay because the upload failed.
                    Assert.True(File.Exists(pagerDir.File("userdata/log/syslog")));

                    File.Delete(pagerDir.File("userdata/log/dspdump"));
                    // With one of the two pager logs gone, the status is SOME_FILE_NOT_FOUND
                    // instead of a partial upload.
                    Assert.Equal(Extraction.ProcessStatus.SOME_FILE_NOT_FOUND, Upload(work, true));
                }
                Assert.Equal(Extraction.ProcessStatus.GET_INFO_FAILURE, Upload(work, false));
            }
        }
    }
}
