using System;
using System.Collections.Generic;
using System.Configuration;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using LogExtraction;
using PelsaVan;
using RenleVik.Properties;
using View;
using View.CreateOrganize;
using View.Navigator;
using View.UI;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The pages and dialogs of 013 under Xvfb, with the settings of tests/App.config.
    /// </summary>
    public class ViewTests
    {
        internal static Control Find(Control page, string name)
        {
            return page.Controls.Find(name, true)[0];
        }

        /// <summary>
        /// Waits for the condition while this thread handles its windows' messages (the device
        /// layer's threads Invoke on them).
        /// </summary>
        internal static void Pump(Func<bool> condition)
        {
            PagerStandIn.Until(() => { Application.DoEvents(); return condition(); });
        }

        /// <summary>
        /// Clicks the control once the handler that calls this has returned (a click that opens a
        /// dialog then does not run inside it).
        /// </summary>
        internal static bool Press(Control c)
        {
            c.BeginInvoke(new Action(() => ValnoLiaU4ControlsTests.Click(c)));
            return true;
        }

        /// <summary>
        /// Runs show; while its dialogs are open, each step in turn gets the visible forms until it
        /// takes one (returns true). A step that takes none in 30 s closes the dialogs and fails.
        /// </summary>
        internal static void Drive(Action show, params Func<Form, bool>[] steps)
        {
            int next = 0;
            DateTime end = DateTime.Now.AddSeconds(30);
            Timer timer = new Timer { Interval = 50 };
            timer.Tick += delegate
            {
                Form[] open = Application.OpenForms.Cast<Form>().Where(f => f.Visible).ToArray();
                if (next < steps.Length && open.Any(steps[next]))
                {
                    next++;
                    end = DateTime.Now.AddSeconds(30);
                }
                else if (DateTime.Now > end)
                    foreach (Form f in open.Where(f => f.Modal)) f.Close();
            };
            timer.Start();
            show();
            timer.Dispose();
            Assert.Equal(steps.Length, next);
        }

        [Fact]
        public void MenuDataProvider_GivesTheMenusOfTheUserType()
        {
            List<View.Navigator.MenuItem> customer = MenuDataProvider.GetFirstMenuItems(UserType.Customer, null);
            Assert.Equal(new[] { "CommandA", "CommandB", "CommandC", "CommandD", "CommandE" }, customer.Select(m => m.CommandName));
            Assert.Equal(new[] { "Start", "Log upload", "Setting", "Workspace", "Exit" }, customer.Select(m => m.Button.Text));
            Assert.All(customer, m => Assert.Empty(MenuDataProvider.GetSecondMenuItems(m.ID)));

            // A manufacture login also gets the manufacture entry, before Exit, with its three views.
            List<View.Navigator.MenuItem> manufacture = MenuDataProvider.GetFirstMenuItems(UserType.Manufacture, null);
            Assert.Equal("CommandMa", manufacture[4].CommandName);
            Assert.Equal("fbnMFSetting", manufacture[4].Button.Name);
            Assert.Equal(new[] { "CommandM1", "CommandM2", "CommandM3" }, MenuDataProvider.GetSecondMenuItems(manufacture[4].ID).Select(m => m.CommandName));

            // The welcome page greets the login's user type.
            UserType old = InitSet.Instance.LoginUserType;
            InitSet.Instance.LoginUserType = UserType.Manufacture;
            try
            {
                using (Welcome.UI.Welcome welcome = new Welcome.UI.Welcome())
                    Assert.Equal(LKeyU4.WelcomeText_Manufacture, Find(welcome, "lblWelcome").Text);
            }
            finally { InitSet.Instance.LoginUserType = old; }
        }

        [Fact]
        public void Setting_ShowsAndSavesTheConfig()
        {
            foreach (string key in new[] { "FtpHost", "ServerIndex", "LogFilterDayIndex", "DeviceLogCleanOption", "LogCleanDayIndex" })
                if (!BulletinBoard.Instance.Informations.ContainsKey(key))
                    BulletinBoard.Instance.Informations.Add(key, new BulletinItem(key, null));
            using (Setting page = new Setting())
            {
                ComboBox filter = (ComboBox)Find(page, "comboBox_LogFilterTime"), clean = (ComboBox)Find(page, "comboBox_LogCleanDays");
                RadioButton keep = (RadioButton)Find(page, "radioButton_DoNotDelete"), delete = (RadioButton)Find(page, "radioButton_DeleteLogInDays");
                Action save = () => ValnoLiaU4ControlsTests.Answer(() => { ValnoLiaU4ControlsTests.Click(Find(page, "btn_Save")); return DialogResult.None; }, "Confirm");
                // Auto uploads to both servers of the settings.
                Assert.Equal("127.0.0.1;127.0.0.1", BulletinBoard.Instance.Informations["FtpHost"].ItemValue);
                Assert.Equal(Tuple.Create((object)"7 days.", (object)"3", true), Tuple.Create(filter.SelectedItem, clean.SelectedItem, delete.Checked));
                try
                {
                    filter.SelectedIndex = 2;
                    keep.Checked = true;
                    Assert.False(clean.Enabled);
                    save();
                    // Under Mono RefreshSection is a no-op (a new Setting shows the values of the start), so
                    // the saved file itself is read.
                    KeyValueConfigurationCollection saved = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None).AppSettings.Settings;
                    Assert.Equal(Tuple.Create("2", "0", "Auto"), Tuple.Create(saved["LogFilterDayIndex"].Value, saved["DeviceLogCleanOption"].Value, saved["ServerName"].Value));
                    Assert.Equal(0, BulletinBoard.Instance.Informations["DeviceLogCleanOption"].ItemValue);
                }
                finally
                {
                    filter.SelectedIndex = 7;
                    delete.Checked = true;
                    save();
                }
            }
        }

        [Fact]
        public void WaitForLoading_ShowsColouredTextThenOK()
        {
            using (WaitForLoading wait = new WaitForLoading())
            {
                wait.UpdateWaitFormContentText("&lt;#FF0000&gt;Unknown device type. &lt;#000000&gt;Please contact the product provider.", 16);
                RichTextBox box = wait.richTextBox_msg;
                Assert.Equal("Unknown device type. Please contact the product provider.", box.Text);
                box.Select(0, 1);
                Assert.Equal(Color.Red.ToArgb(), box.SelectionColor.ToArgb());
                box.Select(box.TextLength - 1, 1);
                Assert.Equal(Color.Black.ToArgb(), box.SelectionColor.ToArgb());

                // The loading image shows until EventOver brings the OK button, which closes it.
                Timer timer = new Timer { Interval = 50 };
                timer.Tick += delegate
                {
                    timer.Stop();
                    Assert.False(Find(wait, "btn_OK").Visible);
                    wait.EventOver();
                    ValnoLiaU4ControlsTests.Click(Find(wait, "btn_OK"));
                };
                timer.Start();
                Assert.Equal(DialogResult.OK, wait.ShowDialog());
            }
        }

        [Fact]
        public void ExtractProgressForm_FollowsTheExtraction()
        {
            DeviceFileExtractPublisher publisher = new DeviceFileExtractPublisher();
            using (ExtractProgressForm form = new ExtractProgressForm(publisher))
            {
                form.Show();
                ProgressBar bar = (ProgressBar)Find(form, "progressBar_progress");
                Control message = Find(form, "richTextBox_message"), ok = Find(form, "ppsButton_ok");
                publisher.OnEventCall(new EventPercentage { percentage = 40 });
                Assert.Equal(Tuple.Create(40, "Extracting...", false), Tuple.Create(bar.Value, message.Text, ok.Visible));
                publisher.OnEventCall(new EventPercentage { percentage = 120 });
                Assert.Equal(Tuple.Create(100, "Extract files finished.", true), Tuple.Create(bar.Value, message.Text, ok.Visible));
                publisher.OnEventCall(new EventPercentage { percentage = -5, workfine = false });
                Assert.Equal(Tuple.Create(0, "Work is not completed, try again."), Tuple.Create(bar.Value, message.Text));
            }
        }
    }
}
