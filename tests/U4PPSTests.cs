/*
 * Drives the program's real windows and pages in-process: the login, the connected-devices list,
 * the About box, the main window and the log upload page, finding controls by name, clicking them
 * and answering the dialogs they open. The constructor makes the program's folder the working
 * directory and Dispose restores the earlier one, since pages read files such as UpdateNote
 * relative to it. StartAndLogIn fills the bulletin board as the program's start does and logs in
 * as the manufacture admin; the main-window and upload tests call it first. PagerStandIn serves a
 * pager's files from a temporary folder, and U3DeviceList picks it up after PingNetWorkThread.
 */
using System;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using Ionic.Zip;
using LogExtraction;
using PelsaVan;
using PelsaVan.Config;
using PelsaVan.DataRepository;
using PelsaVan.Model;
using PelsaVan.PpsSystemData;
using Raldafen.SQLite;
using RenleVik.Properties;
using U4PPS;
using ValnoLia.U3.BussinessLayer;
using ValnoLia.U4.Controls;
using View;
using View.CreateOrganize;
using View.Model;
using View.Navigator;
using View.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The program's start windows (006) and its pages under Xvfb, with the settings of
    /// tests/App.config, run from the program's folder (bin/) as ./build.sh start runs it.
    /// </summary>
    public class U4PPSTests : IDisposable
    {
        /// <summary>
        /// Captured when the test class is built, so Dispose can put other tests back in the folder
        /// they started in.
        /// </summary>
        private readonly string cwd = Directory.GetCurrentDirectory();

        public U4PPSTests()
        {
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
        }

        public void Dispose()
        {
            Directory.SetCurrentDirectory(cwd);
        }

        /// <summary>
        /// A Login; it puts its default user on the board itself.
        /// </summary>
        private static Login NewLogin()
        {
            // Removing these keys first means the values read after a login were written by that
            // Login, not by an earlier one in the same process.
            foreach (string key in new[] { "UserName", "UserType", "UserID" })
                BulletinBoard.Instance.Informations.Remove(key);
            return new Login();
        }

        /// <summary>
        /// Chooses the manufacture user type; gives the user name shown then.
        /// </summary>
        private static string Manufacture(Login login)
        {
            ((ComboBox)ViewTests.Find(login, "cmbType")).SelectedIndex = 1;
            // Changing the type fills the user box with that type's last login, or admin when none
            // is recorded.
            return ViewTests.Find(login, "tbUser").Text;
        }

        /// <summary>
        /// The Login is never shown: the click sets DialogResult, which is read before disposal.
        /// </summary>
        private static DialogResult LogIn(string user, string password)
        {
            using (Login login = NewLogin())
            {
                Manufacture(login);
                ViewTests.Find(login, "tbUser").Text = user;
                ViewTests.Find(login, "tbPassword").Text = password;
                ValnoLiaU4ControlsTests.Click(ViewTests.Find(login, "btnLogin"));
                return login.DialogResult;
            }
        }

        [Fact]
        public void Login_OffersTheEnabledUserTypes_KeepsTheLastLoginOfTheRightPassword_AndCancels()
        {
            InitSet.Instance.Load(new SysStartParameter(new SysConfig()));
            PpsSettingDataRepository repository = new PpsSettingDataRepository();
            string md5 = string.Concat(MD5.Create().ComputeHash(Encoding.ASCII.GetBytes("secret")).Select(b => b.ToString("x2")));
            // The password is stored as lowercase hex MD5; the user is added under QA with the
            // next free ID.
            repository.AddUserPwd(new sysPpsSystemSetting { SysLoginUserID = int.Parse(repository.GetMaxLoginUserID()) + 1, SysLoginUserType = (int)UserType.QA, SysLoginUserName = "tester", SysLoginPassword = md5 });
            try
            {
                // With every last-login date cleared, the lookups start empty and the count below
                // can show that opening a Login writes none.
                repository.ExeNonQuery("update sysPpsSystemSetting set SysLastLoginDate = NULL");
                using (Login login = NewLogin())
                {
                    ComboBox types = (ComboBox)ViewTests.Find(login, "cmbType");
                    Assert.Equal(new[] { LKeyU4.Login_M_Business, LKeyU4.Login_M_Manufacture }, types.Items.Cast<object>().Select(types.GetItemText));
                    Assert.Equal("admin", Manufacture(login));
                    // Choosing the second entry, manufacture, sets the login user type to QA.
                    Assert.Equal(UserType.QA, InitSet.Instance.LoginUserType);
                }
                // Opening the login records no login.
                Assert.Equal(0, repository.ExcDataTable("select * from sysPpsSystemSetting where SysLastLoginDate is not null").Rows.Count);

                // Any password logs in; only the right one is kept as the last login.
                Assert.Equal(DialogResult.OK, LogIn("tester", "wrong"));
                // The wrong password still logs in and puts the tester on the board as type 1
                // (QA), but the next Login still shows admin because no last login was stored.
                Assert.Equal(Tuple.Create((object)"tester", (object)1), Tuple.Create(BulletinBoard.Instance.Informations["UserName"].ItemValue, BulletinBoard.Instance.Informations["UserType"].ItemValue));
                using (Login login = NewLogin())
                    Assert.Equal("admin", Manufacture(login));
                Assert.Equal(DialogResult.OK, LogIn("tester", "secret"));

                using (Login login = NewLogin())
                {
                    string shown = null;
                    // ShowDialog blocks in its own message loop, so a 50 ms timer acts inside it:
                    // it reads the name shown and presses Cancel, which ends the dialog with No.
                    Timer timer = new Timer { Interval = 50 };
                    timer.Tick += delegate
                    {
                        timer.Stop();
                        shown = Manufacture(login);
                        ValnoLiaU4ControlsTests.Click(ViewTests.Find(login, "btnCancel"));
                    };
                    timer.Start();
                    Assert.Equal(DialogResult.No, login.ShowDialog());
                    // The tester now shows, having logged in with the right password.
                    Assert.Equal("tester", shown);
                }
            }
            finally
            {
                // Removes only the added user; the cleared dates of other rows are left cleared.
                repository.ExeNonQuery("delete from sysPpsSystemSetting where SysLoginUserName = 'tester'");
            }
        }

        [Fact]
        public void ConnectedDevices_ListsThePagerFound()
        {
            U3DeviceList list = U3DeviceList.Instance;
            using (TempFolder dir = new TempFolder())
            using (new PagerStandIn(dir.Path, "--serial AG20240001 --radio 7000123"))
            {
                list.PingNetWorkThread();
                // The pager is started with a serial number and a radio number; Until waits until
                // the list holds exactly one device.
                PagerStandIn.Until(() => list.Devices.Count == 1);
                using (frmConnectedDevices form = new frmConnectedDevices())
                {
                    form.Show();
                    Assert.Equal("1", ViewTests.Find(form, "lblDeviceCount").Text);
                    DataGridViewRow row = ((DataGridView)ViewTests.Find(form, "dgvDevice")).Rows.Cast<DataGridViewRow>().Single();
                    // The grid's single row shows row number 1 and the pager's serial and radio
                    // numbers, compared after trimming.
                    Assert.Equal(new[] { "1", "AG20240001", "7000123" }, new[] { "RowNo", "MSN", "RadioNo" }.Select(c => row.Cells[c].Value.ToString().Trim()));
                }
            }
        }

        [Fact]
        public void About_ShowsTheVersions_ClosesOnAClick_AndItsLinkShowsTheReleaseNote()
        {
            // About reads its versions from the board, so they are put there before it is made.
            LogExtractionTests.OnBoard("Version", "1.0.0");
            LogExtractionTests.OnBoard("SubVersion", 0);
            About about = new About();
            about.Show();
            Assert.Equal("Main Version:1.0.0", ViewTests.Find(about, "labMainVersion").Text);
            // A click on the form itself closes and disposes it.
            ValnoLiaU4ControlsTests.Click(about);
            Assert.True(about.IsDisposed);

            // ReleaseNote reads UpdateNote from the working folder: the program's folder.
            using (about = new About())
            {
                about.Show();
                LinkLabel link = (LinkLabel)ViewTests.Find(about, "linkLabel_releaseNote");
                // OnLinkClicked is protected, so it is invoked by reflection to raise the click as
                // a user's click would; the handler opens a ReleaseNote window, taken here from
                // the open forms.
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                using (ReleaseNote note = Application.OpenForms.OfType<ReleaseNote>().Single())
                    Assert.Equal(File.ReadAllText("UpdateNote"), ViewTests.Find(note, "richTextBox_releaseNote").Text);
            }
        }

        /// <summary>
        /// The board as Program.Main fills it, then the manufacture login.
        /// </summary>
        private static void StartAndLogIn()
        {
            InitSet.Instance.Load(new SysStartParameter(new SysConfig()));
            LogExtractionTests.OnBoard("Version", "1.0.0");
            LogExtractionTests.OnBoard("SubVersion", 0);
            foreach (string key in new[] { "UniLogo", "ProductImgName", "UniPage", "DeviceIP" })
                LogExtractionTests.OnBoard(key, ConfigurationManager.AppSettings[key]);
            foreach (string key in new[] { "FtpHost", "ServerIndex", "LogFilterDayIndex", "LogCleanDayIndex", "DeviceLogCleanOption" })
                LogExtractionTests.OnBoard(key, null);
            new Setting().Dispose();
            LogExtractionTests.OnBoard("RadioCount", 0);
            Assert.Equal(DialogResult.OK, LogIn("admin", "admin"));
        }

        [Fact]
        public void MainWindow_ShowsTheLoginAndSupport_FollowsThePager_RunsTheMenuCommands_AndAsksBeforeClosing()
        {
            StartAndLogIn();
            U4PPSLayoutForm form = new U4PPSLayoutForm();
            // find and click look controls up by name under the window; the controls used more
            // than once are fetched before it is shown.
            Func<string, Control> find = name => ViewTests.Find(form, name);
            Action<string> click = name => ValnoLiaU4ControlsTests.Click(find(name));
            Control content = find("MainContentArea"), title = find("pnlMainTitle"), detail = find("btnDetail"), count = find("lblDeviceCount");
            try
            {
                form.Show();
                Assert.Equal("Log Extraction Tool", form.Text);
                // The window shows the user and the manufacture role title, the version and
                // subversion joined by a space, no devices, and the support lines with their
                // captions.
                Assert.Equal(new[] { "admin", LKeyU4.Login_M_Manufacture, "1.0.0 0", "0", "Tel:", "+1 555 0100", "Fax:", "+1 555 0101", "Email:", "support@example.com" },
                    new[] { "lblUserTxt", "lblUserTitle", "lblVersionTxt", "lblDeviceCount", "lblTel", "lblTelTxt", "lblFax", "lblFaxTxt", "lblEmail", "lblEmailTxt" }.Select(n => find(n).Text));
                // Detail is disabled while no device is connected.
                Assert.False(detail.Enabled);
                Assert.IsType<Welcome.UI.Welcome>(content.Controls[0]);
                // The first bar holds these six buttons in this order.
                Assert.Equal(new[] { "fbnA", "fbnB", "fbnC", "fbnD", "fbnMFSetting", "fbnE" }, find("fbFirstBar").Controls.Cast<Control>().Select(c => c.Name));

                click("fbnB");
                Assert.IsType<LogUploadUI>(content.Controls[0]);
                click("fbnC");
                // C leaves the Setting page as the only content, so the upload page is removed
                // rather than hidden.
                Assert.IsType<Setting>(content.Controls.Cast<Control>().Single());

                // The status bar follows the pager (after the log upload page has gone).
                using (TempFolder dir = new TempFolder())
                using (new PagerStandIn(dir.Path))
                {
                    U3DeviceList.Instance.PingNetWorkThread();
                    // Pump runs the message loop until the condition holds, since the count
                    // changes only after the device list reports the pager.
                    ViewTests.Pump(() => count.Text == "1");
                    Assert.True(detail.Enabled);
                }
                // Once the pager is gone the count falls back to 0 and Detail is disabled again.
                ViewTests.Pump(() => count.Text == "0");
                Assert.False(detail.Enabled);

                // Ma opens its second-level menu at its first view; D closes it and the title.
                click("fbnMFSetting");
                Assert.True(MenuNavigator.Instance.SecondMenuVisible && title.Visible);
                Assert.Equal(LKeyU4.Login_M_Manufacture + " >> " + LKeyU4.frmImport_M_ImportFile, find("lblText").Text);
                MenuNavigator.Instance.GotoMFCheckView();
                // GotoMFCheckView makes the second button of the second bar the active one and
                // changes the title path.
                Assert.Equal("Normal Active Normal", string.Join(" ", find("fbSecondBar").Controls.Cast<FunctionButton>().Select(b => b.ButtonStatus)));
                Assert.Equal(LKeyU4.Login_M_Manufacture + " >> " + LKeyU4.frmViewDetail_M_Title, find("lblText").Text);
                click("fbnD");
                Assert.False(MenuNavigator.Instance.SecondMenuVisible || title.Visible);

                // A page with help follows the navigator's help toggle.
                form.LoadContentPage(new MultiStepsSetPage());
                bool help = find("pnlHelp").Visible;
                MenuNavigator.Instance.ToggleDisplayHelp();
                Assert.NotEqual(help, find("pnlHelp").Visible);

                // E goes back to the welcome page, then asks before the window closes.
                Func<string, string> exit = answer => ValnoLiaU4ControlsTests.Answer(() => { click("fbnE"); return DialogResult.None; }, answer).Item1;
                Assert.Equal(LKeyU4.P_2_QuestionCaption, exit(LKeyU4.P_71_No));
                Assert.IsType<Welcome.UI.Welcome>(content.Controls[0]);
                // Even when No is answered, the welcome page is back and every first-bar button is
                // reset to Normal, with the window still open.
                Assert.All(find("fbFirstBar").Controls.Cast<FunctionButton>(), b => Assert.Equal(ButtonStatus.Normal, b.ButtonStatus));
                Assert.False(form.IsDisposed);
                exit(LKeyU4.P_70_Yes);
                Assert.True(form.IsDisposed);
            }
            finally
            {
                // The device list outlives the window.
                U3DeviceList.Instance.DeviceChange -= (DeviceChangeHandler)Delegate.CreateDelegate(typeof(DeviceChangeHandler), form, "u3_DeviceChange");
                form.Dispose();
            }
        }

        [Fact]
        public void LogUpload_FillsFromThePager_RefusesBadFields_AttachesFilesAndVoiceRecords_AndUploads()
        {
            StartAndLogIn();
            string voice = LogUploadUI.SavedVoiceMsgDir;
            if (Directory.Exists(voice))
                Directory.Delete(voice, true);
            using (TempFolder files = new TempFolder())
            using (TempFolder pager = LogExtractionTests.PagerWithLogs())
            {
                // The pager's dispatch database (records of yesterday and of 20 days ago) and record files.
                string apps = pager.File("userdata/Applications/");
                Directory.CreateDirectory(apps + "dispatchCenterBox");
                Directory.CreateDirectory(apps + "voicebox/record");
                // Midnight of yesterday in seconds since 1970. rec1 starts 43200 s (12 h) later
                // with a 3600 s time zone, so its WAV name carries 13:00 of yesterday; rec2 lies
                // 19 days before that midnight, outside the two-day range chosen below.
                int yesterday = (int)(DateTime.Today.AddDays(-1) - new DateTime(1970, 1, 1)).TotalSeconds;
                using (SQLiteDB db = new SQLiteDB(apps + "dispatchCenterBox/dispatchCenterBox.db"))
                    db.ExecuteSQL("create table tabDispatchCenterBox (id, type, isVisible, startTime, toName, message, timeZone);" + string.Format(
                        "insert into tabDispatchCenterBox values (1, 1, 1, {0}, 'Alice', 'rec1', 3600), (2, 1, 1, {1}, 'Bob', 'rec2', 0);", yesterday + 43200, yesterday - 19 * 86400), null);
                foreach (string name in new[] { "rec1", "rec2" })
                    File.WriteAllBytes(apps + "voicebox/record/" + name, new byte[50]);
                foreach (string name in new[] { "a", "b", "c" })
                    File.WriteAllText(files.File(name), name);

                using (new PagerStandIn(pager.Path))
                using (Form host = new Form())
                {
                    U3DeviceList.Instance.PingNetWorkThread();
                    LogUploadUI page = new LogUploadUI();
                    host.Controls.Add(page);
                    host.Show();
                    Func<string, Control> find = name => ViewTests.Find(page, name);
                    // The page fills its fields from the pager after it is shown; Pump waits until
                    // the serial number arrives.
                    ViewTests.Pump(() => find("textBox_SerialNumber").Text != "");
                    // The model is the 40-character field of the pager's identity, cut to 26.
                    Assert.Equal("G1-0001".PadRight(26) + " AG00000001 V1.30", string.Join(" ", new[] { "textBox_modelNumber", "textBox_SerialNumber", "textBox_imageVersion" }.Select(n => find(n).Text)));

                    // Required fields, then the email format.
                    Func<string> submit = () => { ValnoLiaU4ControlsTests.Click(find("button_submit")); return find("label_feedback").Text; };
                    find("textBox_companyName").Text = "";
                    // Required fields are checked first, and the feedback names the first one
                    // missing.
                    Assert.Equal("Please fill in the item: CompanyName", submit());
                    // A GUID company name lets the check of the saved settings at the end show
                    // that this run wrote them.
                    string company = Guid.NewGuid().ToString("N");
                    string[] fields = { "textBox_companyName", "textBox_city", "textBox_email", "textBox_ZC", "richTextBox_description" };
                    // With every required field now filled, the trailing ";x" makes the email
                    // check fail.
                    string[] values = { company, "Taipei", "ops@acme.example;x", "Zone 1", "No audio" };
                    for (int i = 0; i < fields.Length; i++)
                        find(fields[i]).Text = values[i];
                    Assert.Equal("Invalid Email format.", submit());
                    find("textBox_email").Text = "ops@acme.example";

                    // Up to 3 files, none twice (Mono's file dialog: its second combo box takes the name); delete one.
                    // The dialog starts without the names of earlier runs, which it keeps in ~/.mono.
                    File.Delete(Path.Combine(Environment.GetEnvironmentVariable("HOME"), ".mono", "mwf_config"));
                    Action attach = () => ValnoLiaU4ControlsTests.Click(find("button_attach"));
                    // Each handler returns true only when it dealt with the form it was given and
                    // false for any other form.
                    Func<Form, bool> notice = f =>
                    {
                        if (f.Text != "Notice")
                            return false;
                        f.Close();
                        return true;
                    };
                    Func<string, Func<Form, bool>> pick = name => f =>
                    {
                        if (f.Text != "Open")
                            return false;
                        f.Controls.OfType<ComboBox>().ElementAt(1).Text = files.File(name);
                        return ViewTests.Press(f.Controls.OfType<Button>().First(b => b.Text == "Open"));
                    };
                    ViewTests.Drive(attach, pick("a"));
                    // The second pick of a is refused with a notice; after a, b and c the next
                    // attach gives a notice at once, with no file dialog.
                    ViewTests.Drive(attach, pick("a"), notice);
                    ViewTests.Drive(attach, pick("b"));
                    ViewTests.Drive(attach, pick("c"));
                    ViewTests.Drive(attach, notice);
                    Control panel = find("tpBackup");
                    // The delete button tagged 1 belongs to the second file, b, leaving a and c.
                    ValnoLiaU4ControlsTests.Click(panel.Controls.OfType<Button>().Single(b => b.Text == "delete" && (int)b.Tag == 1));
                    Assert.Equal(new[] { files.File("a"), files.File("c") }, panel.Controls.OfType<Label>().Select(l => l.Text).Where(t => t.StartsWith(files.Path)));

                    // Voice records by date, converted to WAV (twice: each time a new progress dialog).
                    for (int run = 0; run < 2; run++)
                    {
                        string progress = null;
                        ViewTests.Drive(() => ValnoLiaU4ControlsTests.Click(find("button_attachVoiceFiles")),
                            f => f is AttachSelectedRecordMenuForm && (((RadioButton)ViewTests.Find(f, "radioButton_byDate")).Checked = true) && ViewTests.Press(ViewTests.Find(f, "ppsButton_ok")),
                            f =>
                            {
                                if (!(f is AttachSelectedRecordByDateForm))
                                    return false;
                                ((DateTimePicker)ViewTests.Find(f, "dateTimePicker_start")).Value = DateTime.Today.AddDays(-2);
                                ((DateTimePicker)ViewTests.Find(f, "dateTimePicker_end")).Value = DateTime.Today;
                                return ViewTests.Press(ViewTests.Find(f, "ppsButton_ok"));
                            },
                            f => f is ExtractProgressForm && ViewTests.Find(f, "ppsButton_ok").Visible
                                && (progress = ((ProgressBar)ViewTests.Find(f, "progressBar_progress")).Value + " " + ViewTests.Find(f, "richTextBox_message").Text) != null
                                && ViewTests.Press(ViewTests.Find(f, "ppsButton_ok")));
                        // The progress dialog shows its OK button only at the end, when the bar is
                        // at 100 with the finished message.
                        Assert.Equal("100 Extract files finished.", progress);
                    }
                    string wav = DateTime.Today.AddDays(-1).AddHours(13).ToString("yyyy-MM-dd HH-mm-ss") + " Alice rec1.wav";
                    // Only rec1 falls in the range, and both runs leave a single WAV under the
                    // same name.
                    Assert.Equal(new[] { Path.Combine(voice, wav) }, Directory.GetFiles(voice, "*.wav"));

                    // Submit: the result dialog; with the FTP server unreachable it names the zip kept here.
                    Func<string> result = () =>
                    {
                        string text = null;
                        ViewTests.Drive(() => submit(), f => f is WaitForLoading && ViewTests.Find(f, "btn_OK").Visible
                            && (text = f.Text + " " + ((WaitForLoading)f).richTextBox_msg.Text) != null && ViewTests.Press(ViewTests.Find(f, "btn_OK")));
                        return text;
                    };
                    // Port 1 on the local host is not reachable, so the upload fails.
                    LogExtractionTests.OnBoard("FtpHost", "127.0.0.1:1");
                    string text1 = result();
                    string zip = LogExtraction.LogExtraction.GetInstance().GetZippedPagerLogPath();
                    Assert.StartsWith("Oops! Unable to upload to server now.", text1);
                    // The message gives the zip's name and, after file:\\, its folder.
                    Assert.Contains(Path.GetFileName(zip) + " in file:\\\\" + Path.GetDirectoryName(zip), text1);
                    // The kept zip holds the voice records, which leave their folder: the next upload goes without them.
                    using (ZipFile z = ZipFile.Read(zip))
                        Assert.Contains("VoiceRecord/" + wav, z.EntryFileNames);
                    Assert.Empty(Directory.GetFiles(voice, "*.wav"));
                    // A zip of the same second is added to, not made anew.
                    File.Delete(zip);

                    LogExtractionTests.OnBoard("FtpHost", "127.0.0.1");
                    // Without a port the upload succeeds, and the server's copy has the zip's
                    // size.
                    Assert.Equal("Done. Upload successful.", result());
                    zip = LogExtraction.LogExtraction.GetInstance().GetZippedPagerLogPath();
                    Assert.Equal(new FileInfo(zip).Length, FtpTools.GetFileSizeOnFtp("ftp://127.0.0.1/" + Path.GetFileName(zip), "u4pps", "u4pps"));
                    using (ZipFile z = ZipFile.Read(zip))
                        Assert.Equal(new[] { "Attachment/a", "Attachment/c", "PagerLog/dspdump", "PagerLog/syslog", "Report.txt" }, z.EntryFileNames.OrderBy(n => n));
                    // Submitting stored the company, city and email in the executable's app
                    // settings.
                    KeyValueConfigurationCollection saved = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings;
                    Assert.Equal(company + " Taipei ops@acme.example", saved["CompanyName"].Value + " " + saved["City"].Value + " " + saved["Email"].Value);
                }
            }
        }
    }
}
