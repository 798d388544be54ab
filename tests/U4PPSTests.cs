using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using PelsaVan;
using PelsaVan.Config;
using PelsaVan.DataRepository;
using PelsaVan.PpsSystemData;
using RenleVik.Properties;
using U4PPS;
using ValnoLia.U3.BussinessLayer;
using View.Model;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The program's start windows (006) under Xvfb, with the settings of tests/App.config.
    /// </summary>
    public class U4PPSTests
    {
        /// <summary>
        /// A Login; it puts its default user on the board itself.
        /// </summary>
        private static Login NewLogin()
        {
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
            return ViewTests.Find(login, "tbUser").Text;
        }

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
            repository.AddUserPwd(new sysPpsSystemSetting { SysLoginUserID = int.Parse(repository.GetMaxLoginUserID()) + 1, SysLoginUserType = (int)UserType.QA, SysLoginUserName = "tester", SysLoginPassword = md5 });
            try
            {
                using (Login login = NewLogin())
                {
                    ComboBox types = (ComboBox)ViewTests.Find(login, "cmbType");
                    Assert.Equal(new[] { LKeyU4.Login_M_Business, LKeyU4.Login_M_Manufacture }, types.Items.Cast<object>().Select(types.GetItemText));
                    Assert.Equal("admin", Manufacture(login));
                    Assert.Equal(UserType.QA, InitSet.Instance.LoginUserType);
                }

                // Any password logs in; only the right one is kept as the last login.
                Assert.Equal(DialogResult.OK, LogIn("tester", "wrong"));
                Assert.Equal(Tuple.Create((object)"tester", (object)1), Tuple.Create(BulletinBoard.Instance.Informations["UserName"].ItemValue, BulletinBoard.Instance.Informations["UserType"].ItemValue));
                using (Login login = NewLogin())
                    Assert.Equal("admin", Manufacture(login));
                Assert.Equal(DialogResult.OK, LogIn("tester", "secret"));

                using (Login login = NewLogin())
                {
                    string shown = null;
                    Timer timer = new Timer { Interval = 50 };
                    timer.Tick += delegate
                    {
                        timer.Stop();
                        shown = Manufacture(login);
                        ValnoLiaU4ControlsTests.Click(ViewTests.Find(login, "btnCancel"));
                    };
                    timer.Start();
                    Assert.Equal(DialogResult.No, login.ShowDialog());
                    Assert.Equal("tester", shown);
                }
            }
            finally
            {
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
                PagerStandIn.Until(() => list.Devices.Count == 1);
                using (frmConnectedDevices form = new frmConnectedDevices())
                {
                    form.Show();
                    Assert.Equal("1", ViewTests.Find(form, "lblDeviceCount").Text);
                    DataGridViewRow row = ((DataGridView)ViewTests.Find(form, "dgvDevice")).Rows.Cast<DataGridViewRow>().Single();
                    Assert.Equal(new[] { "1", "AG20240001", "7000123" }, new[] { "RowNo", "MSN", "RadioNo" }.Select(c => row.Cells[c].Value.ToString().Trim()));
                }
            }
        }

        [Fact]
        public void About_ShowsTheVersions_ClosesOnAClick_AndItsLinkShowsTheReleaseNote()
        {
            LogExtractionTests.OnBoard("Version", "1.0.0");
            LogExtractionTests.OnBoard("SubVersion", 0);
            About about = new About();
            about.Show();
            Assert.Equal("Main Version:1.0.0", ViewTests.Find(about, "labMainVersion").Text);
            ValnoLiaU4ControlsTests.Click(about);
            Assert.True(about.IsDisposed);

            // ReleaseNote reads UpdateNote from the working folder: the program's folder.
            string cwd = Directory.GetCurrentDirectory();
            Directory.SetCurrentDirectory(AppDomain.CurrentDomain.BaseDirectory);
            about = new About();
            try
            {
                about.Show();
                LinkLabel link = (LinkLabel)ViewTests.Find(about, "linkLabel_releaseNote");
                typeof(LinkLabel).GetMethod("OnLinkClicked", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(link, new object[] { new LinkLabelLinkClickedEventArgs(link.Links[0]) });
                using (ReleaseNote note = Application.OpenForms.OfType<ReleaseNote>().Single())
                    Assert.Equal(File.ReadAllText("UpdateNote"), ViewTests.Find(note, "richTextBox_releaseNote").Text);
            }
            finally
            {
                about.Dispose();
                Directory.SetCurrentDirectory(cwd);
            }
        }
    }
}
