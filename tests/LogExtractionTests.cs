using System;
using System.IO;
using System.Linq;
using System.Threading;
using Ionic.Zip;
using LogExtraction;
using Xunit;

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
                c.AddFileInfoToList(t.File("a.log"), "logs");
                c.AddFileInfoToList(t.File("missing.log"), "logs");
                Assert.True(c.CompressLogs("plain.zip", ""));
                c.AddFileInfoToList(t.File("a.log"), "logs");
                Assert.True(c.CompressLogs("locked.zip", "pw"));

                using (var plain = ZipFile.Read(t.File("plain.zip")))
                using (var locked = ZipFile.Read(t.File("locked.zip")))
                {
                    Assert.Equal(new[] { "logs/a.log" }, plain.EntryFileNames.ToArray());
                    Assert.False(plain["logs/a.log"].UsesEncryption);
                    Assert.Single(locked.Entries);
                    Assert.Throws<BadPasswordException>(() => locked["logs/a.log"].Extract(new MemoryStream()));
                    var text = new MemoryStream();
                    locked["logs/a.log"].ExtractWithPassword(text, "pw");
                    Assert.Equal("pager log", System.Text.Encoding.UTF8.GetString(text.ToArray()));
                }
                c.SetSavedDirectory(t.File("none"));
                Assert.False(c.CompressLogs("x.zip", ""));
            }
        }

        [Fact]
        public void EmailSender_MailsTheAttachment_AndAnInvalidSenderFails()
        {
            using (var t = new TempFolder())
            {
                string name = Guid.NewGuid().ToString("N") + ".txt";
                File.WriteAllText(t.File(name), "report");
                // mail.u4pps.test is this machine (build.sh), where the SMTP server keeps the mail.
                var sender = new EmailSender("support@u4pps.test", "pw", "lead@u4pps.test;dev@u4pps.test", "Logs", "body");
                Assert.True(sender.AddAttachment(t.File(name)));
                Assert.False(sender.AddAttachment(t.File("missing.txt")));
                Assert.True(sender.SendEmail());
                string mail = Directory.GetFiles(MailDir).Select(File.ReadAllText).Single(m => m.Contains(name));
                Assert.Contains("dev@u4pps.test", mail);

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
                for (int i = 0; i < 50 && !blocked; i++)
                {
                    try { File.OpenWrite(t.File("a.zip")).Dispose(); Thread.Sleep(100); }
                    catch (IOException) { blocked = true; }
                }
                Assert.True(blocked);
                locker.Unlock();
                File.OpenWrite(t.File("a.zip")).Dispose();
            }
        }

        [Fact]
        public void ConfigAgent_ReadsAKey()
        {
            Assert.Equal("127.0.0.1", ConfigAgent.GetInstance().GetConfigValueByKey("DeviceIP"));
        }

        [Fact]
        public void ColorfulTextParser_SplitsColouredText()
        {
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
                new Random(7).NextBytes(frames);
                File.WriteAllBytes(t.File("voice.g729"), frames);
                Assert.True(VoiceConverter.ConvertG729ToWav(t.File("voice.g729")));
                Assert.True(VoiceConverter.ConvertG729ToWav(t.File("voice.g729"), "named.wav"));
                Assert.False(VoiceConverter.ConvertG729ToWav(t.File("missing.g729")));

                byte[] wav = File.ReadAllBytes(t.File("voice.g729.wav"));
                Assert.Equal(44 + 4000, wav.Length);
                Assert.Equal("RIFFWAVEfmt data", string.Concat(new[] { 0, 8, 12, 36 }.Select(i => System.Text.Encoding.ASCII.GetString(wav, i, 4))));
                Assert.Equal(4000, BitConverter.ToInt32(wav, 40));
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
            Assert.Equal(0, FtpTools.GetFileSizeOnFtp("ftp://127.0.0.1/missing.zip", "u4pps", "u4pps"));
        }
    }
}
