/*
 * Builds a settings page where the user chooses a server entry, how many days of device log to
 * show, and whether device logs are deleted after a chosen number of days. The constructor fills
 * three combo boxes with fixed labels and restores their selected indexes from appSettings. It
 * then builds dictionaries keyed by those same labels and publishes the current choices to
 * BulletinBoard.Instance. The save button writes the indexes back to the executable's config file
 * and publishes the same values again. The dictionaries are static and shared by every instance,
 * and each constructor call clears and refills them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Configuration;
using System.Reflection;
using System.Drawing;
using System.Windows.Forms;
using ValnoLia.U4.Controls;
using ValnoLiaLog.Log;
using PelsaVan;
using View;
using View.Model;


namespace View.UI
{
    public class Setting : BasePage
    {
        /// <summary>
        /// These labels are both the text shown in comboBox_serverList and the keys of
        /// m_serverDict, so a label must match its key character for character.
        /// </summary>
        private const string STR_FTP_SERVER_AUTO = "Auto";
        private const string STR_FTP_SERVER_US = "Server A";
        private const string STR_FTP_SERVER_TPE = "Server B";
        private const string STR_FTP_SERVER_LOCAL = "Local";
        // The two servers' hosts come from the app settings (shipped with 203.0.113.10 and
        // 203.0.113.20).
        private static readonly string SERVER_HOST_US = ConfigurationManager.AppSettings["FtpHostA"];
        private static readonly string SERVER_HOST_TPE = ConfigurationManager.AppSettings["FtpHostB"];

        /// <summary>
        /// The display strings are also the keys of m_logFilterDay, so a changed label must be
        /// changed in both places.
        /// </summary>
        private const string STR_ONE_DAY = "1 day.";
        private const string STR_TWO_DAYS = "2 days.";
        private const string STR_THREE_DAYS = "3 days.";
        private const string STR_FOUR_DAYS = "4 days.";
        private const string STR_FIVE_DAYS = "5 days.";
        private const string STR_SIX_DAYS = "6 days.";
        private const string STR_SEVEN_DAYS = "7 days.";
        private const string STR_INFINITY_DAYS = "∞ days.";
        /// <summary>
        /// Labels of the clean-days combo box, which are also the keys of m_logCleanDay.
        /// </summary>
        private const string STR_ONE = "1";
        private const string STR_TWO = "2";
        private const string STR_THREE = "3";
        private const string STR_FOUR = "4";
        private const string STR_FIVE = "5";
        private const string STR_SIX = "6";
        private const string STR_SEVEN = "7";

        /// <summary>
        /// Static, so every Setting instance shares one copy; each Initial… method clears its
        /// dictionary first, because Add on a key already present throws ArgumentException.
        /// </summary>
        private static Dictionary<string, string> m_serverDict = new Dictionary<string, string>();
        private static Dictionary<string, byte> m_logFilterDay = new Dictionary<string, byte>();
        private static Dictionary<string, byte> m_logCleanDay = new Dictionary<string, byte>();

        public Setting()
        {
            InitializeComponent();
            // Forces the next AppSettings read to load the file again, so values saved by an
            // earlier page appear here.
            ConfigurationManager.RefreshSection("appSettings");
            // Mono's RefreshSection keeps the file it read first; dropping its cached copy makes it
            // read the saved file (no such field on .NET Framework, where this does nothing).
            object configSystem = typeof(ConfigurationManager).GetField("configSystem", BindingFlags.NonPublic | BindingFlags.Static)?.GetValue(null);
            FieldInfo cachedConfig = configSystem?.GetType().GetField("cfg", BindingFlags.NonPublic | BindingFlags.Instance);
            if (cachedConfig != null)
                cachedConfig.SetValue(configSystem, null);
            // These controls stay on the page but are hidden.
            label_Item1.Visible = false;          //原来的设置
            textBox_FTP.Visible = false;
            label2.Visible = false;
            textBox_Port.Visible = false;
            btn_resetFtp.Visible = false;

            // Checking this radio button runs its CheckedChanged handler, which enables the
            // clean-days box before the stored option is applied at 82.
            radioButton_DeleteLogInDays.Checked = true;

            //1. Initial ComboBox Options
            InitialServerCombobox();
            InitialLogFilterDayCombobox();
            InitialLogCleanDayCombobox();

            //2. Initial Dictionary to map Content on ComboBox to IP/Time
            InitialAllServerIP();
            InitialLogFilterDayDict();
            InitialLogCleanDayDict();

            //3. Set BulletinBoard
            string serverAddress = comboBox_serverList.Items[comboBox_serverList.SelectedIndex].ToString();
            // For "Auto" this publishes both configured hosts joined by ';'.
            BulletinBoard.Instance.Informations["FtpHost"].ItemValue = m_serverDict[serverAddress];
            BulletinBoard.Instance.Informations["ServerIndex"].ItemValue = comboBox_serverList.SelectedIndex;
            BulletinBoard.Instance.Informations["LogFilterDayIndex"].ItemValue = comboBox_LogFilterTime.SelectedIndex;
            // "0" checks DoNotDelete, and its handler disables the clean-days box; any other value
            // keeps log deletion on. The two radio buttons share a group box, so checking one
            // unchecks the other.
            if (ConfigurationManager.AppSettings["DeviceLogCleanOption"].ToString() == "0")
            {
                radioButton_DoNotDelete.Checked = true;
            }
            else
            {
                radioButton_DeleteLogInDays.Checked = true;
            }
            // Publishes 0 for "do not delete" and 1 for "delete", the same encoding that is stored
            // in the config.
            BulletinBoard.Instance.Informations["DeviceLogCleanOption"].ItemValue = radioButton_DoNotDelete.Checked ? 0 : 1;
            BulletinBoard.Instance.Informations["LogCleanDayIndex"].ItemValue = comboBox_LogCleanDays.SelectedIndex;
        }

        #region Initial ComboBox Options

        /// <summary>
        /// Initial ComboBox to choose server.
        /// </summary>
        private void InitialServerCombobox()
        {
            comboBox_serverList.Items.Add(STR_FTP_SERVER_AUTO);
            comboBox_serverList.Items.Add(STR_FTP_SERVER_US);
            comboBox_serverList.Items.Add(STR_FTP_SERVER_TPE);
            // A missing key makes ToString fail on null, and a value that is not an integer makes
            // int.Parse throw FormatException.
            int serverIndex = int.Parse(ConfigurationManager.AppSettings["ServerIndex"].ToString());
            // With three items, a stored index of 5 falls back to 0 ("Auto"), while 0 to 2 are
            // used as stored.
            if (comboBox_serverList.Items.Count > serverIndex)
            {
                comboBox_serverList.SelectedIndex = serverIndex;
            }
            else if (comboBox_serverList.Items.Count > 0)
            {
                comboBox_serverList.SelectedIndex = 0;
            }
        }
        /// <summary>
        /// Initial ComboBox to choose how many days Log to be shown.
        /// </summary>
        private void InitialLogFilterDayCombobox()
        {
            comboBox_LogFilterTime.Items.Add(STR_INFINITY_DAYS);
            comboBox_LogFilterTime.Items.Add(STR_ONE_DAY);
            comboBox_LogFilterTime.Items.Add(STR_TWO_DAYS);
            comboBox_LogFilterTime.Items.Add(STR_THREE_DAYS);
            comboBox_LogFilterTime.Items.Add(STR_FOUR_DAYS);
            comboBox_LogFilterTime.Items.Add(STR_FIVE_DAYS);
            comboBox_LogFilterTime.Items.Add(STR_SIX_DAYS);
            comboBox_LogFilterTime.Items.Add(STR_SEVEN_DAYS);

            // The item order matters: index 0 is "∞ days." and index 7 is "7 days.", and the
            // stored index is matched against this order.
            comboBox_LogFilterTime.SelectedIndex = comboBox_LogFilterTime.Items.Count - 1; // Default 7 days
            int logFilterDayTime = int.Parse(ConfigurationManager.AppSettings["LogFilterDayIndex"].ToString());
            // This overrides the default at 128 with the stored index; unlike the server list
            // there is no range check, and a value outside 0..7 makes SelectedIndex throw
            // ArgumentOutOfRangeException.
            comboBox_LogFilterTime.SelectedIndex = logFilterDayTime;
        }

        /// <summary>
        /// Initial ComboBox to choose how many days Log to be kept.
        /// </summary>
        private void InitialLogCleanDayCombobox()
        {
            comboBox_LogCleanDays.Items.Add(STR_ONE);
            comboBox_LogCleanDays.Items.Add(STR_TWO);
            comboBox_LogCleanDays.Items.Add(STR_THREE);
            comboBox_LogCleanDays.Items.Add(STR_FOUR);
            comboBox_LogCleanDays.Items.Add(STR_FIVE);
            comboBox_LogCleanDays.Items.Add(STR_SIX);
            comboBox_LogCleanDays.Items.Add(STR_SEVEN);

            // This default is replaced at 148 by the stored index, which must be in 0..6; index n
            // means n+1 days.
            comboBox_LogCleanDays.SelectedIndex = 0; // Default 1 day.
            int logCleanDay = int.Parse(ConfigurationManager.AppSettings["LogCleanDayIndex"].ToString());
            comboBox_LogCleanDays.SelectedIndex = logCleanDay;
        }

        #endregion

        #region Initial Dictionaries

        private void InitialAllServerIP()
        {
            m_serverDict.Clear();
            // "Auto" maps to both hosts in one string, "hostA;hostB", so a reader of FtpHost must
            // split on ';'.
            m_serverDict.Add(STR_FTP_SERVER_AUTO, string.Format("{0};{1}", SERVER_HOST_US, SERVER_HOST_TPE));
            m_serverDict.Add(STR_FTP_SERVER_US, SERVER_HOST_US);
            m_serverDict.Add(STR_FTP_SERVER_TPE, SERVER_HOST_TPE);
            // "Local" is a key here, but InitialServerCombobox never adds it to the combo box.
            m_serverDict.Add(STR_FTP_SERVER_LOCAL, "localhost");
        }

        private void InitialLogFilterDayDict()
        {
            m_logFilterDay.Clear();
            m_logFilterDay.Add(STR_ONE_DAY, 1);
            m_logFilterDay.Add(STR_TWO_DAYS, 2);
            m_logFilterDay.Add(STR_THREE_DAYS, 3);
            m_logFilterDay.Add(STR_FOUR_DAYS, 4);
            m_logFilterDay.Add(STR_FIVE_DAYS, 5);
            m_logFilterDay.Add(STR_SIX_DAYS, 6);
            m_logFilterDay.Add(STR_SEVEN_DAYS, 7);
            // 0 stands for the "∞ days." entry, meaning no day limit on shown logs.
            m_logFilterDay.Add(STR_INFINITY_DAYS, 0);
        }

        private void InitialLogCleanDayDict()
        {
            m_logCleanDay.Clear();
            m_logCleanDay.Add(STR_ONE, 1);
            m_logCleanDay.Add(STR_TWO, 2);
            m_logCleanDay.Add(STR_THREE, 3);
            m_logCleanDay.Add(STR_FOUR, 4);
            m_logCleanDay.Add(STR_FIVE, 5);
            m_logCleanDay.Add(STR_SIX, 6);
            m_logCleanDay.Add(STR_SEVEN, 7);
        }

        #endregion

        #region Button Event

        /// <summary>
        /// Save Button on Settings Page.
        /// </summary>
        private void btn_Save_Click(object sender, EventArgs e)
        {
            // Opens the executable's own config file for writing; AppSettings reads at 52 only see
            // these changes after the refresh done there.
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            AppSettingsSection appSettings = cfa.AppSettings;     //设置内部属性

            string serverInfo = comboBox_serverList.Items[comboBox_serverList.SelectedIndex].ToString();//获取目标
            // Only combo box indexes are stored, not labels or day counts, so reordering the Items
            // in the Initial… methods changes what a saved index means. Each Settings[key] must
            // already exist in the file, or .Value fails on null.
            appSettings.Settings["ServerIndex"].Value = comboBox_serverList.SelectedIndex.ToString();
            // ServerName keeps the label for reference; on startup only ServerIndex is read back.
            appSettings.Settings["ServerName"].Value = serverInfo;
            BulletinBoard.Instance.Informations["FtpHost"].ItemValue = m_serverDict[serverInfo];
            BulletinBoard.Instance.Informations["ServerIndex"].ItemValue = comboBox_serverList.SelectedIndex;

            appSettings.Settings["LogFilterDayIndex"].Value = comboBox_LogFilterTime.SelectedIndex.ToString();
            BulletinBoard.Instance.Informations["LogFilterDayIndex"].ItemValue = comboBox_LogFilterTime.SelectedIndex;

            appSettings.Settings["DeviceLogCleanOption"].Value = radioButton_DoNotDelete.Checked ? "0" : "1";
            BulletinBoard.Instance.Informations["DeviceLogCleanOption"].ItemValue = radioButton_DoNotDelete.Checked ? 0 : 1;
            appSettings.Settings["LogCleanDayIndex"].Value = comboBox_LogCleanDays.SelectedIndex.ToString();
            BulletinBoard.Instance.Informations["LogCleanDayIndex"].ItemValue = comboBox_LogCleanDays.SelectedIndex;

            // Modified writes only the changed sections, and it is the one step that persists the
            // values; the BulletinBoard updates above last only while the program runs.
            cfa.Save(ConfigurationSaveMode.Modified);

            // The log line records both the label and the resolved host string, e.g. "Select
            // server to: Auto, ip: hostA;hostB".
            string log = "Select server to: " + serverInfo + ", ip: " + m_serverDict[serverInfo];
            Logger.WriteLog_ByLevel(log, DebugLevel.Debug);
            PPSMessageBox.PromptSuccess("Save settings successfully.");
        }

        private void btn_resetFtp_Click(object sender, EventArgs e)
        {
        }

        #endregion

        #region CheckBox Events

        /// <summary>
        /// If No. is checked, then combobox select how many days log to be deleted should be unavailable.
        /// </summary>
        private void radioButton_DoNotDelete_CheckedChanged(object sender, EventArgs e)
        {
            // Acts only when this button becomes checked; the matching handler on the other radio
            // button re-enables the box.
            if (radioButton_DoNotDelete.Checked)
            {
                comboBox_LogCleanDays.Enabled = false; 
            }
        }

        /// <summary>
        /// If Yes. is checked, then combobox select how many days log to be deleted should be available.
        /// </summary>
        private void radioButton_DeleteLogInDays_CheckedChanged(object sender, EventArgs e)
        {
            // Together with the DoNotDelete handler, this keeps the clean-days box enabled exactly
            // while deletion is selected.
            if (radioButton_DeleteLogInDays.Checked)
            {
                comboBox_LogCleanDays.Enabled = true;
            }
        }
        #endregion

        #region Generated Code

        private IContainer components = null;
        private TitlePanel tp_Setting;
        private TopBar tp_back;
        private TextBox textBox_Port;
        private TextBox textBox_FTP;
        private Label label_Item1;
        private Label label2;
        private PPSButton btn_Save;
        private PPSButton btn_resetFtp;
        private GroupBox groupBox_DeviceLogCleaner;
        private ComboBox comboBox_LogCleanDays;
        private RadioButton radioButton_DeleteLogInDays;
        private RadioButton radioButton_DoNotDelete;
        private GroupBox groupBox_DeviceLogFilter;
        private ComboBox comboBox_LogFilterTime;
        private Label label1;
        private GroupBox groupBox_Server;
        private ComboBox comboBox_serverList;
        private Label label_chooseServer;

        /// <summary>
        /// Disposes the designer's component container when the page is disposed, then lets
        /// BasePage release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Automatically generated code.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Setting));
            this.tp_Setting = new ValnoLia.U4.Controls.TitlePanel();
            this.groupBox_DeviceLogCleaner = new System.Windows.Forms.GroupBox();
            this.comboBox_LogCleanDays = new System.Windows.Forms.ComboBox();
            this.radioButton_DeleteLogInDays = new System.Windows.Forms.RadioButton();
            this.radioButton_DoNotDelete = new System.Windows.Forms.RadioButton();
            this.groupBox_DeviceLogFilter = new System.Windows.Forms.GroupBox();
            this.comboBox_LogFilterTime = new System.Windows.Forms.ComboBox();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox_Server = new System.Windows.Forms.GroupBox();
            this.comboBox_serverList = new System.Windows.Forms.ComboBox();
            this.label_chooseServer = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.textBox_Port = new System.Windows.Forms.TextBox();
            this.textBox_FTP = new System.Windows.Forms.TextBox();
            this.label_Item1 = new System.Windows.Forms.Label();
            this.tp_back = new ValnoLia.U4.Controls.TopBar();
            this.btn_resetFtp = new ValnoLia.U4.Controls.PPSButton();
            this.btn_Save = new ValnoLia.U4.Controls.PPSButton();
            this.tp_Setting.SuspendLayout();
            this.groupBox_DeviceLogCleaner.SuspendLayout();
            this.groupBox_DeviceLogFilter.SuspendLayout();
            this.groupBox_Server.SuspendLayout();
            this.tp_back.SuspendLayout();
            this.SuspendLayout();
            // 
            // tp_Setting
            // 
            this.tp_Setting.BackColor = System.Drawing.Color.White;
            this.tp_Setting.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(155)))), ((int)(((byte)(16)))));
            this.tp_Setting.Controls.Add(this.groupBox_DeviceLogCleaner);
            this.tp_Setting.Controls.Add(this.groupBox_DeviceLogFilter);
            this.tp_Setting.Controls.Add(this.groupBox_Server);
            this.tp_Setting.Controls.Add(this.label2);
            this.tp_Setting.Controls.Add(this.textBox_Port);
            this.tp_Setting.Controls.Add(this.textBox_FTP);
            this.tp_Setting.Controls.Add(this.label_Item1);
            this.tp_Setting.Controls.Add(this.tp_back);
            resources.ApplyResources(this.tp_Setting, "tp_Setting");
            this.tp_Setting.ForeColor = System.Drawing.Color.White;
            this.tp_Setting.LanguageKey = null;
            this.tp_Setting.Name = "tp_Setting";
            this.tp_Setting.TitleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(173)))), ((int)(((byte)(0)))));
            this.tp_Setting.TitleHeight = 28;
            // 
            // groupBox_DeviceLogCleaner
            // 
            this.groupBox_DeviceLogCleaner.Controls.Add(this.comboBox_LogCleanDays);
            this.groupBox_DeviceLogCleaner.Controls.Add(this.radioButton_DeleteLogInDays);
            this.groupBox_DeviceLogCleaner.Controls.Add(this.radioButton_DoNotDelete);
            resources.ApplyResources(this.groupBox_DeviceLogCleaner, "groupBox_DeviceLogCleaner");
            this.groupBox_DeviceLogCleaner.Name = "groupBox_DeviceLogCleaner";
            this.groupBox_DeviceLogCleaner.TabStop = false;
            // 
            // comboBox_LogCleanDays
            // 
            this.comboBox_LogCleanDays.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_LogCleanDays.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_LogCleanDays, "comboBox_LogCleanDays");
            this.comboBox_LogCleanDays.Name = "comboBox_LogCleanDays";
            // 
            // radioButton_DeleteLogInDays
            // 
            resources.ApplyResources(this.radioButton_DeleteLogInDays, "radioButton_DeleteLogInDays");
            this.radioButton_DeleteLogInDays.ForeColor = System.Drawing.Color.Black;
            this.radioButton_DeleteLogInDays.Name = "radioButton_DeleteLogInDays";
            this.radioButton_DeleteLogInDays.TabStop = true;
            this.radioButton_DeleteLogInDays.UseVisualStyleBackColor = true;
            this.radioButton_DeleteLogInDays.CheckedChanged += new System.EventHandler(this.radioButton_DeleteLogInDays_CheckedChanged);
            // 
            // radioButton_DoNotDelete
            // 
            resources.ApplyResources(this.radioButton_DoNotDelete, "radioButton_DoNotDelete");
            this.radioButton_DoNotDelete.ForeColor = System.Drawing.Color.Black;
            this.radioButton_DoNotDelete.Name = "radioButton_DoNotDelete";
            this.radioButton_DoNotDelete.TabStop = true;
            this.radioButton_DoNotDelete.UseVisualStyleBackColor = true;
            this.radioButton_DoNotDelete.CheckedChanged += new System.EventHandler(this.radioButton_DoNotDelete_CheckedChanged);
            // 
            // groupBox_DeviceLogFilter
            // 
            this.groupBox_DeviceLogFilter.Controls.Add(this.comboBox_LogFilterTime);
            this.groupBox_DeviceLogFilter.Controls.Add(this.label1);
            resources.ApplyResources(this.groupBox_DeviceLogFilter, "groupBox_DeviceLogFilter");
            this.groupBox_DeviceLogFilter.Name = "groupBox_DeviceLogFilter";
            this.groupBox_DeviceLogFilter.TabStop = false;
            // 
            // comboBox_LogFilterTime
            // 
            this.comboBox_LogFilterTime.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_LogFilterTime.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_LogFilterTime, "comboBox_LogFilterTime");
            this.comboBox_LogFilterTime.Name = "comboBox_LogFilterTime";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Name = "label1";
            // 
            // groupBox_Server
            // 
            this.groupBox_Server.Controls.Add(this.comboBox_serverList);
            this.groupBox_Server.Controls.Add(this.label_chooseServer);
            resources.ApplyResources(this.groupBox_Server, "groupBox_Server");
            this.groupBox_Server.Name = "groupBox_Server";
            this.groupBox_Server.TabStop = false;
            // 
            // comboBox_serverList
            // 
            this.comboBox_serverList.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_serverList.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_serverList, "comboBox_serverList");
            this.comboBox_serverList.Name = "comboBox_serverList";
            // 
            // label_chooseServer
            // 
            resources.ApplyResources(this.label_chooseServer, "label_chooseServer");
            this.label_chooseServer.ForeColor = System.Drawing.Color.Black;
            this.label_chooseServer.Name = "label_chooseServer";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.ForeColor = System.Drawing.Color.Black;
            this.label2.Name = "label2";
            // 
            // textBox_Port
            // 
            resources.ApplyResources(this.textBox_Port, "textBox_Port");
            this.textBox_Port.Name = "textBox_Port";
            // 
            // textBox_FTP
            // 
            resources.ApplyResources(this.textBox_FTP, "textBox_FTP");
            this.textBox_FTP.Name = "textBox_FTP";
            // 
            // label_Item1
            // 
            resources.ApplyResources(this.label_Item1, "label_Item1");
            this.label_Item1.ForeColor = System.Drawing.Color.Black;
            this.label_Item1.Name = "label_Item1";
            // 
            // tp_back
            // 
            this.tp_back.BackColor = System.Drawing.Color.Transparent;
            this.tp_back.BackgroundImage = global::View.Properties.Resources.Toolbar_bg;
            this.tp_back.Controls.Add(this.btn_resetFtp);
            this.tp_back.Controls.Add(this.btn_Save);
            resources.ApplyResources(this.tp_back, "tp_back");
            this.tp_back.ForeColor = System.Drawing.SystemColors.ControlText;
            this.tp_back.LanguageKey = null;
            this.tp_back.Name = "tp_back";
            // 
            // btn_resetFtp
            // 
            this.btn_resetFtp.BackColor = System.Drawing.Color.Transparent;
            this.btn_resetFtp.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(155)))), ((int)(((byte)(30)))));
            this.btn_resetFtp.DeepColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            resources.ApplyResources(this.btn_resetFtp, "btn_resetFtp");
            this.btn_resetFtp.HightColor = System.Drawing.Color.White;
            this.btn_resetFtp.LanguageKey = null;
            this.btn_resetFtp.LightColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.btn_resetFtp.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.btn_resetFtp.Name = "btn_resetFtp";
            this.btn_resetFtp.SetLocation = false;
            this.btn_resetFtp.Click += new System.EventHandler(this.btn_resetFtp_Click);
            // 
            // btn_Save
            // 
            this.btn_Save.BackColor = System.Drawing.Color.Transparent;
            this.btn_Save.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(115)))), ((int)(((byte)(155)))), ((int)(((byte)(30)))));
            this.btn_Save.DeepColor = System.Drawing.Color.FromArgb(((int)(((byte)(200)))), ((int)(((byte)(200)))), ((int)(((byte)(200)))));
            resources.ApplyResources(this.btn_Save, "btn_Save");
            this.btn_Save.ForeColor = System.Drawing.Color.Black;
            this.btn_Save.HightColor = System.Drawing.Color.White;
            this.btn_Save.LanguageKey = null;
            this.btn_Save.LightColor = System.Drawing.Color.FromArgb(((int)(((byte)(253)))), ((int)(((byte)(253)))), ((int)(((byte)(253)))));
            this.btn_Save.MiddleColor = System.Drawing.Color.FromArgb(((int)(((byte)(214)))), ((int)(((byte)(214)))), ((int)(((byte)(214)))));
            this.btn_Save.Name = "btn_Save";
            this.btn_Save.SetLocation = false;
            this.btn_Save.Click += new System.EventHandler(this.btn_Save_Click);
            // 
            // Setting
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tp_Setting);
            this.Name = "Setting";
            this.tp_Setting.ResumeLayout(false);
            this.tp_Setting.PerformLayout();
            this.groupBox_DeviceLogCleaner.ResumeLayout(false);
            this.groupBox_DeviceLogCleaner.PerformLayout();
            this.groupBox_DeviceLogFilter.ResumeLayout(false);
            this.groupBox_DeviceLogFilter.PerformLayout();
            this.groupBox_Server.ResumeLayout(false);
            this.groupBox_Server.PerformLayout();
            this.tp_back.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion
    }
}
