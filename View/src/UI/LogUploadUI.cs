/*
 * Collects customer contact details and device facts on a page, saves them, and runs a log
 * extraction and upload on a worker thread while a modal wait form shows progress and then the
 * result. The constructor fills the form from application settings and subscribes to device-change
 * signals. Each submit also subscribes to progress signals, and DeviceChange fills the model,
 * serial and image version fields from the first network device. On submit the fields are
 * validated only in Normal mode, then WriteData copies them into m_Data and the config file before
 * the worker passes m_Data, the attached file paths and the voice message directory to the
 * extraction call. The worker sets the shared title, status and font size fields, which the result
 * dialog and feedback label read back through Invoke.
 */
#region Using Directives

using System;
using System.Drawing;
using System.Text;
using System.Windows.Forms;
using System.Text.RegularExpressions;
using System.IO;

using ValnoLia.U4.Controls;
using ValnoLia.U3.CommraldafenLayer;
using LogExtraction;
using MessageProcess;

using ValnoLiaLog.Log;

using View.Model;
using View.Navigator;
using PelsaVan;
using ValnoLia.U3.BussinessLayer;
using System.Configuration;
using RenleVik.Properties;
using System.Collections.Generic;
using System.Threading;
using View.CreateOrganize;

#endregion

namespace View.UI
{
    /// <summary>
    /// Each instance owns its own wait form, attachment list and attachment rows; only the voice
    /// directory and the initial wait form size are static.
    /// </summary>
    public class LogUploadUI : BasePage
    {
        protected static DeviceFileExtractPublisher m_publisher = new DeviceFileExtractPublisher();

        /// <summary>
        /// Display names for the system environment combo box. WriteData saves the selected index
        /// under the System setting and LoadInformation restores it, so the saved index refers to
        /// the order of these entries.
        /// </summary>
        private List<string> pagerProtocolTypes = new List<string> {
            "Conventional",
            "Trunking Phase II",
            "Trunking Phase I",
        };

        /// <summary>
        /// 1024 * 1024 * 1024 bytes, that is 1024 MB, the largest file button_attach_Click accepts;
        /// the notice it shows quotes the same 1024.
        /// </summary>
        private const int ATTACHMENT_SIZE_UPPERBOUND = 1024 * 1024 * 1024;
        /// <summary>
        /// Resolved against the process working directory when the type is first used. The
        /// constructor creates it if missing, and the submit worker passes it to the extraction
        /// call.
        /// </summary>
        private static string m_VoiceMsgDir = Directory.GetCurrentDirectory() + "/temp/VoiceMsg";

        /// <summary>
        /// Static, so setting it changes the directory for every instance of the page and for later
        /// submits.
        /// </summary>
        public static string SavedVoiceMsgDir
        {
            get { return m_VoiceMsgDir; }
            set { m_VoiceMsgDir = value; }
        }

        /// <summary>
        /// Values returned by CheckInformationComplete. None means every checked field has text;
        /// any other value is shown by name in the feedback label.
        /// </summary>
        public enum InformationItem
        {
            None,
            CompanyName,
            YourName,
            PhoneNumber,
            City,
            Email,
            ZoneKnob,
            ModelNo,
            Description
        }

        /// <summary>
        /// One wait form is reused for progress, the no-device and other warnings, and the final
        /// result. button_submit_Click resets its size before each run because ShowResultUI can
        /// enlarge it.
        /// </summary>
        View.CreateOrganize.WaitForLoading waitForm = new View.CreateOrganize.WaitForLoading();
        AttachSelectedRecordMenuForm m_AttachVoiceForm = new AttachSelectedRecordMenuForm();

        /// <summary>
        /// Filled by WriteData just before the worker starts and handed to the extraction call, so
        /// it holds the values of the most recent submit.
        /// </summary>
        private LogExtraction.LogExtraction.InformationData m_Data = new LogExtraction.LogExtraction.InformationData();
        /// <summary>
        /// Title shown on the wait form. It is written by the worker thread and read by
        /// ShowWaitFormUI and ShowResultUI on the UI thread.
        /// </summary>
        private string m_sTitle;
        private string m_sStatus = "";
        /// <summary>
        /// Font size for the result text. It is reset to 11 at each submit and raised to 16 by the
        /// worker for an unsupported device.
        /// </summary>
        private float m_FontSize;
        private int m_WaitFormWidth;
        private int m_WaitFormHeight;
        /// <summary>
        /// Static and set from the wait form by each constructor, so the newest instance's values
        /// are the ones every submit restores.
        /// </summary>
        private static int WAITFORM_INITIAL_WIDTH;
        private static int WAITFORM_INITIAL_HEIGHT;

        private delegate void UpdateControlCallback(Control c, string str);
        /// <summary>
        /// Marshals to the UI thread when called from the worker. A string holding the escaped tag
        /// marker goes through the color tag parser so the label shows only the text parts, as
        /// happens with the unsupported device status.
        /// </summary>
        private void UpdateControlLabel(Control c, string str) {
            if (this.InvokeRequired) {
                UpdateControlCallback del = new UpdateControlCallback(UpdateControlLabel);
                this.Invoke(del, new object[] { c, str });
            } else {
                if (str.Contains("&lt;")) {
                    c.Text = ConvertColorTagStringToString(str);
                } else {
                    c.Text = str;
                }
            }
        }

        /// <summary>
        /// Joins the message pieces the parser returns, in order, and drops their colors, giving
        /// the plain text of a tagged string.
        /// </summary>
        private string ConvertColorTagStringToString(string s) {
            StringBuilder colorStringBuilder = new StringBuilder();
            List<StrAndColor> parsedColoredStrings = ColorfulTextParser.GetInstance().ParseColoredString(s);
            foreach (StrAndColor strAndColor in parsedColoredStrings) {
                colorStringBuilder.Append(strAndColor.sMsg);
            }
            return colorStringBuilder.ToString();
        }

        protected ExtractProgressForm m_progressForm;

        /// <summary>
        /// Paths of the extra files: at most three, no duplicates, and index i matches labels[i]
        /// and buttons[i].
        /// </summary>
        private List<string> m_attachedFiles = new List<string>();

        enum FormatStatus
        {
            Format_OK,
            Format_Email_Invalid
        }

        /// <summary>
        /// Checks trimmed text in a fixed order (company, city, email, zone, description) and
        /// returns the first empty one. A form with both city and email blank therefore reports
        /// City, and whitespace-only text counts as empty.
        /// </summary>
        public InformationItem CheckInformationComplete()
        {
            if(textBox_companyName.Text.Trim().Length == 0)
                return InformationItem.CompanyName;
            if (textBox_city.Text.Trim().Length == 0)
                return InformationItem.City;
            if(textBox_email.Text.Trim().Length == 0)
                return InformationItem.Email;
            if (textBox_ZC.Text.Trim().Length == 0)
                return InformationItem.ZoneKnob;
            if (richTextBox_description.Text.Trim().Length == 0)
                return InformationItem.Description;
            return InformationItem.None;
        }

        private FormatStatus CheckInputFormat()
        {
            List<string> emails = new List<string>(textBox_email.Text.Split(new char[] { ';', ',' }));
            foreach (string email in emails)
            {
                if (!RegExCheck.IsValidEmail(email))
                {
                    return FormatStatus.Format_Email_Invalid;
                }
            }
            return FormatStatus.Format_OK;
        }

        /// <summary>
        /// The one-second timer keeps the date field current. The combo box gets its three entries
        /// and index 0 before LoadInformation, so a saved index has items to refer to.
        /// </summary>
        public LogUploadUI()
        {
            InitializeComponent();

            timer1.Enabled = true;
            timer1.Interval = 1000;
            timer1.Start();

            // Subscribed here and removed in Dispose. DeviceChange can be raised from another
            // thread, which is why it uses Invoke.
            MessageProcess.MessageProcess.GetInstance().sig_DeviceChange += new MessageProcess.MessageProcess.DeviceChangeSignal(DeviceChange);

            foreach (string item in pagerProtocolTypes)
            {
                comboBox_SystemEnvi.Items.Add(item);
            }
            if (comboBox_SystemEnvi.Items.Count > 0)
            {
                comboBox_SystemEnvi.SelectedIndex = 0;
            }

            LoadInformation();

            label_R1Debug_fieldrssi.Visible = false;
            // In any mode at or above R1_Debug the customer fields and their labels are hidden. In
            // R1_Debug_U4DataSystem two labels get new text and the company and phone boxes are
            // shown again; the phone box then supplies the device IP in button_ChangeIP_Click.
            if (GlobalDefine.GetMode() >= AppMode.R1_Debug)
            {
                label_R1DebugVersion.Visible = true;
                label_R1DebugVersion.Text = "這是R1專用工程版請勿外流\n這是R1專用工程版請勿外流\n這是R1專用工程版請勿外流\n工程版免填資料";

                label_asterisk.Visible = false;
                label_asterisk2.Visible = false;
                label_asterisk3.Visible = false;
                label_asterisk4.Visible = false;

                label_Item2.Visible = false;
                label_Item3.Visible = false;
                label_Item4.Visible = false;
                label_Item5.Visible = false;
                label_Item6.Visible = false;
                label_Item7.Visible = false;

                textBox_companyName.Visible = false;
                textBox_yourName.Visible = false;
                textBox_phoneNumber.Visible = false;
                textBox_city.Visible = false;
                textBox_email.Visible = false;

                button_attach.Visible = false;
                label_Item10.Visible = false;
                comboBox_SystemEnvi.Visible = false;

                label_ZC.Visible = false;
                textBox_ZC.Visible = false;

                richTextBox_description.Visible = false;
                label_feedback.Visible = false;

                if (GlobalDefine.GetMode() == AppMode.R1_Debug_FieldRSSI)
                {
                    label_R1Debug_fieldrssi.Visible = false;
                    label_R1DebugVersion.Visible = false;
                }
                else if (GlobalDefine.GetMode() == AppMode.R1_Debug_U4DataSystem)
                {
                    label_R1DebugVersion.Visible = false;

                    label_Item2.Visible = true;
                    label_Item2.Text = "欲取得log的路徑：";

                    label_Item4.Visible = true;
                    label_Item4.Text = "整機ip：";

                    textBox_companyName.Visible = true;
                    textBox_phoneNumber.Visible = true;
                    button_ChangeIP.Visible = true;
                }
            }
            else
            {
                label_R1DebugVersion.Visible = false;
                label_R1Debug_fieldrssi.Visible = false;
            }

            // Captured after InitializeComponent so each submit can restore the wait form's
            // design-time size.
            WAITFORM_INITIAL_WIDTH = waitForm.Width;
            WAITFORM_INITIAL_HEIGHT = waitForm.Height;

            if (!Directory.Exists(m_VoiceMsgDir))
                Directory.CreateDirectory(m_VoiceMsgDir);
        }

        /// <summary>
        /// Sets the label texts, then fills the customer fields from settings; a missing setting
        /// becomes an empty field.
        /// </summary>
        private void LoadInformation()
        {
            label_Item2.Text = LKeyU4.Item2;
            label_Item3.Text = LKeyU4.Item3;
            label_Item4.Text = LKeyU4.Item4;
            label_Item5.Text = LKeyU4.Item5;
            label_Item6.Text = LKeyU4.Item6;
            label_Item7.Text = LKeyU4.Item7;
            label_Item8.Text = LKeyU4.Item8;
            label_Item9.Text = LKeyU4.Item9;
            label_Item10.Text = LKeyU4.Item10;
            label_Item11.Text = LKeyU4.Item11;
            label_Item12.Text = LKeyU4.Item12;

            #region 获取客户信息
            string company = ConfigurationManager.AppSettings["CompanyName"] == null ? "" : ConfigurationManager.AppSettings["CompanyName"].ToString();
            textBox_companyName.Text = company;

            string customerName = ConfigurationManager.AppSettings["CustomerName"] == null ? "" : ConfigurationManager.AppSettings["CustomerName"].ToString();
            textBox_yourName.Text = customerName;

            string phoneNumber = ConfigurationManager.AppSettings["PhoneNumber"] == null ? "" : ConfigurationManager.AppSettings["PhoneNumber"].ToString();
            textBox_phoneNumber.Text = phoneNumber;

            string city = ConfigurationManager.AppSettings["City"] == null ? "" : ConfigurationManager.AppSettings["City"].ToString();
            textBox_city.Text = city;

            string email = ConfigurationManager.AppSettings["Email"] == null ? "" : ConfigurationManager.AppSettings["Email"].ToString();
            textBox_email.Text = email;

            try
            {
                // Convert.ToInt32 throws on non-numeric text, and SelectedIndex throws for an
                // index past the three entries; both cases land in the catch and select the first
                // entry.
                comboBox_SystemEnvi.SelectedIndex = Convert.ToInt32(ConfigurationManager.AppSettings["System"] == null ? "0" : ConfigurationManager.AppSettings["System"].ToString());
            }
            catch (Exception)
            {
                comboBox_SystemEnvi.SelectedIndex = 0;
            }

            MessageProcess.MessageProcess.GetInstance().CheckConnect();
            #endregion
        }

        /// <summary>
        /// Returns to the standby page through the navigator.
        /// </summary>
        private void btnBack_Click(object sender, EventArgs e)
        {
            MenuNavigator.Instance.LoadStandby();
        }

        /// <summary>
        /// Runs on the UI thread, re-invoking itself when raised elsewhere. On connect it reads
        /// only the first entry of the network device list; on disconnect it clears the three
        /// device fields.
        /// </summary>
        private void DeviceChange(bool Connected)
        {
            if (this.InvokeRequired)
            {
                MessageProcess.MessageProcess.DeviceChangeSignal del = new MessageProcess.MessageProcess.DeviceChangeSignal(DeviceChange);
                this.Invoke(del, new object[] { Connected });
            }
            else
            {
                if(Connected)
                {
                    List<U3Device> u3devs = U3DeviceList.Instance.NETDevices;
                    string serialNumber = u3devs[0].DeviceInfo.SerialNO.Trim();
                    // A serial reported as "<None>" is replaced by a fixed placeholder, so the
                    // field never shows that literal text.
                    if ("<None>" == serialNumber)
                    {
                        serialNumber = "AG00000000";
                    }
                    string modelNumber = u3devs[0].DeviceInfo.ModelNO;
                    // Model names longer than 26 characters are cut to their first 26, so a
                    // 30-character name keeps characters 0 to 25. An empty or null name becomes
                    // "U4".
                    if (!String.IsNullOrEmpty(modelNumber)) {
                        if (modelNumber.Length > 26) {
                            modelNumber = modelNumber.Remove(26);
                        }
                    } else {
                        modelNumber = "U4";
                    }
                    // Only the part before the first colon is shown, so a version text "A:B"
                    // displays "A". With no colon the whole text is kept.
                    string[] versions = u3devs[0].DeviceInfo.SWVersion.Split(':');
                    textBox_modelNumber.Text = modelNumber;
                    textBox_SerialNumber.Text = serialNumber;
                    textBox_imageVersion.Text = versions[0];
                }
                else
                {
                    textBox_modelNumber.Text = "";
                    textBox_SerialNumber.Text = "";
                    textBox_imageVersion.Text = "";
                }
            }
        }

        /// <summary>
        /// 处理提交请求
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void button_submit_Click(object sender, System.EventArgs e)
        {
            // Font size and wait form size are reset first because a previous run may have left
            // them at 16 or at the enlarged result size.
            Logger.WriteLog_ByLevel("User sends submit request.", default(DebugLevel));
            m_FontSize = 11;
            waitForm.Width = WAITFORM_INITIAL_WIDTH;
            waitForm.Height = WAITFORM_INITIAL_HEIGHT;
            waitForm.richTextBox_msg.Enabled = false;

            // Removing before adding keeps exactly one subscription however many times submit is
            // pressed; removing a handler that is not attached does nothing.
            LogExtraction.LogExtraction.GetInstance().progressUpdater.SendShowPercentageRequest -= new LogExtraction.ShowProgress.Delegate_ShowPercentage(ShowPercentage); 
            LogExtraction.LogExtraction.GetInstance().progressUpdater.SendShowPercentageRequest += new LogExtraction.ShowProgress.Delegate_ShowPercentage(ShowPercentage);

            // With no device, the warning dialog is shown and nothing is validated or saved.
            if(U3DeviceList.Instance.Devices.Count == 0)
            {
                ShowNoDeviceConnectedWarning();
                return;
            }
            // Only Normal mode validates the fields; other modes write whatever the boxes hold.
            if (GlobalDefine.GetMode() != AppMode.Normal)
            {
                WriteData();
            }
            else
            {
                InformationItem results = CheckInformationComplete();
                if (results != InformationItem.None)
                {
                    // The enum name itself is shown, for example "Please fill in the item:
                    // ZoneKnob".
                    label_feedback.Text = "Please fill in the item: " + Enum.GetName(typeof(InformationItem), results);
                    label_feedback.ForeColor = System.Drawing.Color.Red;
                    return;
                }

                FormatStatus result1 = CheckInputFormat();

                if (result1 == FormatStatus.Format_Email_Invalid)
                {
                    label_feedback.Text = "Invalid Email format.";
                    label_feedback.ForeColor = System.Drawing.Color.Red;
                    return;
                }
                Logger.WriteLog_ByLevel("User information check completed.", default(DebugLevel));

                WriteData();
                Logger.WriteLog_ByLevel("Write data to storage finished.", default(DebugLevel));
            }

            label_feedback.ForeColor = System.Drawing.Color.LawnGreen;
            label_feedback.Text = "Processing. Please wait.";
            // The extraction runs off the UI thread, and everything it does to controls goes
            // through Invoke. This works because the UI thread keeps pumping messages inside
            // waitForm.ShowDialog below.
            Thread thread = new Thread(() => {
                m_sTitle = "Processing...";

                // Blocks this worker until extraction and upload finish; the returned status picks
                // the title, message and label color below.
                LogExtraction.LogExtraction.ProcessStatus status = LogExtraction.LogExtraction.GetInstance().DoUploadPagerLogWork(m_Data, m_attachedFiles, SavedVoiceMsgDir);
                Color? feedbackColor = null;
                switch (status)
                {
                    case LogExtraction.LogExtraction.ProcessStatus.WEB_ACCESS_FAILURE:
                        m_sTitle = "Oops!";
                        m_sStatus = "Access server failed.";
                        feedbackColor = Color.Red;
                        break;
                    case LogExtraction.LogExtraction.ProcessStatus.CREATE_REPORT_FAILURE:
                        m_sTitle = "Oops!";
                        m_sStatus = "Create report failed. Please submit again.";
                        feedbackColor = Color.Red;
                        break;
                    case LogExtraction.LogExtraction.ProcessStatus.PULL_LOG_FAILURE:
                        m_sTitle = "Oops!";
                        m_sStatus = "Unable to retrieve certain log(s) from Pager. Please restart Log Extraction Tool, and try again.";
                        feedbackColor = Color.Red;
                        break;
                    case LogExtraction.LogExtraction.ProcessStatus.OK:
                    // The four success statuses share one message, which depends on mode: upload
                    // wording in Normal mode, extraction wording otherwise.
                    case LogExtraction.LogExtraction.ProcessStatus.GETLOG_OK_SEND_OK:
                    case LogExtraction.LogExtraction.ProcessStatus.GETLOG_OK_SEND_OKPartially:
                    case LogExtraction.LogExtraction.ProcessStatus.GENERATE_LOCAL_ZIP_OK:
                        m_sTitle = "Done.";
                        m_sStatus = GlobalDefine.GetMode() == AppMode.Normal ? "Upload successful." : "Extract logs successfully.";
                        feedbackColor = System.Drawing.Color.LawnGreen;
                        break;
                    case LogExtraction.LogExtraction.ProcessStatus.UPLOAD_FTP_FAIL:
                        m_sTitle = "Oops!";
                        m_sStatus = "Unable to upload to server now. Please check the internet connection and try later.";
                        feedbackColor = Color.Red;
                        break;
                    case LogExtraction.LogExtraction.ProcessStatus.UPLOAD_ATTACH_FAILURE:
                        m_sTitle = "Oops!";
                        m_sStatus = "Upload attachment failed.";
                        feedbackColor = Color.Red;
                        break;
                    case LogExtraction.LogExtraction.ProcessStatus.GETLOG_OK_SEND_PARTIALLY:
                        m_sTitle = "Oops!";
                        m_sStatus = "Warning - Upload logs incompletely, some logs are not being uploaded, please unplug the Pager, plug and try again.";
                        feedbackColor = Color.Red;
                        break;
                    // No color is set here, so the label keeps the LawnGreen it was given before
                    // the thread started.
                    case LogExtraction.LogExtraction.ProcessStatus.OK_BUT_NO_USERDATA:
                        m_sTitle = "Done.";
                        m_sStatus = "Warning: 並未取得任何檔案。有可能路徑 /userdata/fieldrssi/ 並不存在，或底下並無檔案，請確認。";
                        break;
                    case LogExtraction.LogExtraction.ProcessStatus.GET_INFO_FAILURE:
                        m_sTitle = "Oops!";
                        m_sStatus = "Getting Pager unit information failed, please retry.";
                        feedbackColor = Color.Red;
                        break;
                    case LogExtraction.LogExtraction.ProcessStatus.UNSUPPORTED_DEVICE:
                        m_sTitle = "Oops!";
                        // The escaped tags are turned into plain text for the label by
                        // UpdateControlLabel, and the larger font size 16 is passed on to the
                        // result dialog.
                        m_sStatus = "&lt;#FF0000&gt;Unknown device type. &lt;#000000&gt;Please contact the product provider.";
                        m_FontSize = 16;
                        feedbackColor = Color.Red;
                        break;
                    case LogExtraction.LogExtraction.ProcessStatus.SOME_FILE_NOT_FOUND:
                    case LogExtraction.LogExtraction.ProcessStatus.SOME_FILE_COPY_FAIL:
                        m_sTitle = "Oops!";
                        m_sStatus = "Some file is not found in Pager, please try again, thanks.";
                        feedbackColor = Color.Red;
                        break;
                    // Any other status, including UPLOAD_LOG_FAILURE, gets this generic message.
                    default:
                        m_sTitle = "Oops!";
                        m_sStatus = "Upload failed, please try again.";
                        feedbackColor = Color.Red;
                        break;
                }
                // Label colors can only be changed on the UI thread, so the worker hands this step
                // over through Invoke.
                this.Invoke((MethodInvoker)delegate { if (feedbackColor.HasValue) label_feedback.ForeColor = feedbackColor.Value; });

                // Outside R1_Debug_AutoClose the result is shown in the wait form. In that mode,
                // setting DialogResult closes the modal form, which ends ShowDialog on the UI
                // thread.
                if (GlobalDefine.GetMode() != AppMode.R1_Debug_AutoClose)
                {
                    // These three statuses ask ShowResultUI to add the local zip path to the
                    // message so the file can be sent by hand.
                    bool bShowExtraInfo = status == LogExtraction.LogExtraction.ProcessStatus.GETLOG_OK_SEND_PARTIALLY
                        || status == LogExtraction.LogExtraction.ProcessStatus.UPLOAD_LOG_FAILURE
                        || status == LogExtraction.LogExtraction.ProcessStatus.UPLOAD_FTP_FAIL;
                    ShowResultUI(bShowExtraInfo, m_FontSize);
                }
                else
                {
                    this.Invoke((MethodInvoker)delegate { waitForm.DialogResult = DialogResult.OK; });
                }

                // Runs after the result is shown or the form is closed, and writes the status text
                // into the feedback label.
                UpdateControlLabel(label_feedback, m_sStatus);
            });
            thread.Start();
            thread.IsBackground = true;

            waitForm.Text = "Processing. Please wait...";
            waitForm.UpdateWaitFormContentText("Processing...", 11);
            // Modal: returns only when the wait form closes, either by the user after EventOver or
            // through the R1_Debug_AutoClose branch of the worker.
            waitForm.ShowDialog();
        }

        /// <summary>
        /// Reuses the wait form and calls EventOver before ShowDialog, the same call ShowResultUI
        /// makes once a run ends.
        /// </summary>
        private void ShowNoDeviceConnectedWarning() {
            waitForm.Text = "Message";
            waitForm.UpdateWaitFormContentText("No device is connected.", 11);
            waitForm.EventOver();
            waitForm.ShowDialog();
        }

        private void ShowSomeWarning(string msg) {
            waitForm.Text = "Message";
            waitForm.UpdateWaitFormContentText(msg, 11);
            waitForm.EventOver();
            waitForm.ShowDialog();
        }

        public delegate void dlgt_Void_StrInt(string s, int i);
        /// <summary>
        /// Called on the extraction's progress signal. A negative percentage omits the number, so
        /// (x, 40) shows "Processing...40%" then x on a new line, while (x, -1) shows
        /// "Processing..." then x.
        /// </summary>
        private void ShowPercentage(string str, int i) {
            if (this.InvokeRequired) {
                dlgt_Void_StrInt del = new dlgt_Void_StrInt(ShowPercentage);
                Invoke(del, new object[] { str, i });
            } else {
                ShowWaitFormUI("Processing..." + (i >= 0 ? System.Convert.ToString(i) + "%" : "") + '\n' + str, 11);
            }
        }

        /// <summary>
        /// Also writes the current shared title, so the title set by the worker appears with each
        /// progress line.
        /// </summary>
        private void ShowWaitFormUI(string s, float fontSize = 11) {
            if (InvokeRequired) {
                MessageProcess.MessageProcess.dlg_str_float dlg = new MessageProcess.MessageProcess.dlg_str_float(ShowWaitFormUI);
                this.Invoke(dlg, new object[] { s, fontSize });
            } else {
                waitForm.UpdateWaitFormTitleText(m_sTitle);
                waitForm.UpdateWaitFormContentText(s, fontSize);
            }
        }

        /// <summary>
        /// {0} takes the status message, {1} the zip file name, and {2} its directory after the
        /// file:\\ prefix.
        /// </summary>
        private const string uploadSuccessful_style1 = "{0}\nPlease upload the file {1} in file:\\\\{2} to Dropbox and mail the Dropbox access link to: support@vendor.example , thank you.";

        /// <summary>
        /// Runs on the UI thread. When extra info is requested and a zip path exists, the message
        /// becomes the upload instructions, the form is enlarged to 420 by 320 and its text box is
        /// enabled; otherwise only the status is shown.
        /// </summary>
        private void ShowResultUI(bool bShowExtraInfo, float fontsize = 11) {
            if (this.InvokeRequired) {
                MessageProcess.MessageProcess.dlg_ShowResultUI dlg = new MessageProcess.MessageProcess.dlg_ShowResultUI(ShowResultUI);
                this.Invoke(dlg, new object[] { bShowExtraInfo, fontsize });
            }
            else {
                waitForm.Text = m_sTitle;

                string finalMsg = m_sStatus;
                if (bShowExtraInfo) {
                    string zippedPath = LogExtraction.LogExtraction.GetInstance().GetZippedPagerLogPath();
                    if (!String.IsNullOrEmpty(zippedPath)) {
                        // Spaces in the directory become non-breaking spaces, so a directory
                        // containing a space stays one unbroken run after the file:\\ prefix.
                        finalMsg = string.Format(uploadSuccessful_style1, finalMsg, Path.GetFileName(zippedPath), Path.GetDirectoryName(zippedPath).Replace(' ', '\u00A0'));
                        waitForm.Height = 320;
                        waitForm.Width = 420;
                        waitForm.richTextBox_msg.Enabled = true;
                    }
                }
                waitForm.UpdateWaitFormContentText(finalMsg, 11);
                waitForm.UpdateWaitFromContentFontSize(fontsize);

                waitForm.EventOver();
            }
        }

        /// <summary>
        /// Every setting key used here must already exist in the exe config, because Settings[key]
        /// is used without a null check. The values go both to the config file and to m_Data.
        /// </summary>
        private void WriteData()
        {
            Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
            AppSettingsSection asc = cfa.AppSettings;

            asc.Settings["CompanyName"].Value = m_Data.CompanyName = textBox_companyName.Text;
            asc.Settings["CustomerName"].Value = m_Data.CustomerName = textBox_yourName.Text;
            asc.Settings["PhoneNumber"].Value = m_Data.PhoneNumber = textBox_phoneNumber.Text;
            asc.Settings["City"].Value = m_Data.City = textBox_city.Text;
            asc.Settings["Email"].Value = m_Data.Email = textBox_email.Text;
            asc.Settings["System"].Value = comboBox_SystemEnvi.SelectedIndex.ToString();
            // The config keeps the selected index, while m_Data gets the text of that entry.
            m_Data.SystemEnvironment = comboBox_SystemEnvi.Items[comboBox_SystemEnvi.SelectedIndex].ToString();
            m_Data.ZoneChannel = textBox_ZC.Text;

            m_Data.ModelNumber = textBox_modelNumber.Text;
            m_Data.SerialNumber = textBox_SerialNumber.Text;
            m_Data.ImageVersion = textBox_imageVersion.Text;
            m_Data.Description = richTextBox_description.Text;
            m_Data.LocalDateTime = textBox_dateTime.Text;

            PelsaVan.BulletinBoard.Instance.Informations["LogFilterDayIndex"].ItemValue.ToString();
            PelsaVan.BulletinBoard.Instance.Informations["LogCleanDayIndex"].ItemValue.ToString();
            m_Data.LogFilterDays = Convert.ToByte(PelsaVan.BulletinBoard.Instance.Informations["LogFilterDayIndex"].ItemValue);
            // When DeviceLogCleanOption is 0 the clean days are 0. Otherwise they are the
            // LogCleanDayIndex value plus one (the increment below), so index 2 gives 3.
            m_Data.LogCleanDays = Convert.ToInt32(PelsaVan.BulletinBoard.Instance.Informations["DeviceLogCleanOption"].ItemValue) == 0 ? (byte)0 : Convert.ToByte(PelsaVan.BulletinBoard.Instance.Informations["LogCleanDayIndex"].ItemValue);
            if (Convert.ToInt32(PelsaVan.BulletinBoard.Instance.Informations["DeviceLogCleanOption"].ItemValue) != 0)
                m_Data.LogCleanDays++;

            // Modified mode saves only the settings changed above.
            cfa.Save(ConfigurationSaveMode.Modified);
        }

        private void timer1_Tick(object sender, EventArgs e)
        {
            // The "u" pattern ends in a Z marker. The regex keeps only digits, colons, hyphens and
            // spaces, so the field shows the date and time without it.
            textBox_dateTime.Text = Regex.Replace(DateTime.Now.ToString("u"), "[^0-9\\:\\-\\ ]", "");
        }

        /// <summary>
        /// Before adding a row, rejects a fourth file, a path already attached, and a file over the
        /// size bound, each with a notice.
        /// </summary>
        private void button_attach_Click(object sender, EventArgs e)
        {
            if (m_attachedFiles.Count >= 3)
            {
                MessageBox.Show("Attach at most 3 files.", "Notice");
                return;
            }

            OpenFileDialog file = new OpenFileDialog();
            file.InitialDirectory = Environment.GetFolderPath(Environment.SpecialFolder.MyComputer);
            file.Filter = "All files (*.*)|*.*";
            file.FilterIndex = 2;
            file.RestoreDirectory = true;
            if (file.ShowDialog() == DialogResult.OK)
            {
                if (m_attachedFiles.Contains(file.FileName))
                {
                    MessageBox.Show("Duplicated attached file!", "Notice");
                    return;
                }

                FileInfo fileInfo = new FileInfo(file.FileName);
                if (fileInfo.Length > ATTACHMENT_SIZE_UPPERBOUND)
                {
                    MessageBox.Show(String.Format("File size is more than {0} MB, skip.", 1024), "Notice");
                    return;
                }

                m_attachedFiles.Add(file.FileName);

                CreateAttachedFileUI();
            }
        }

        private List<Label> labels = new List<Label>();
        private List<Button> buttons = new List<Button>();
        /// <summary>
        /// Adds a row for the newest path only. Row n sits n-1 label heights below the attach
        /// button's top, so the third file is two rows down, and its delete button carries its
        /// index in Tag.
        /// </summary>
        private void CreateAttachedFileUI()
        {
            int marginLeft = button_attach.Right + 5;
            int marginTop = button_attach.Top;

            Label label = new Label();
            label.Left = marginLeft;
            label.Top = marginTop + label.Height * (m_attachedFiles.Count - 1);
            label.Width = 500;
            label.ForeColor = Color.Black;
            label.Text = m_attachedFiles[m_attachedFiles.Count - 1];
            label.Visible = true;
            labels.Add(label);
            tpBackup.Controls.Add(label);

            Button delBtn = new Button();
            delBtn.Left = label.Right + 5;
            delBtn.Top = marginTop + label.Height * (m_attachedFiles.Count - 1);
            delBtn.Click += new EventHandler(btn_function);
            delBtn.Tag = (m_attachedFiles.Count-1);
            delBtn.Visible = true;
            delBtn.Text = "delete";
            delBtn.TabIndex = 0;
            delBtn.UseVisualStyleBackColor = true;
            delBtn.ForeColor = Color.Black;
            buttons.Add(delBtn);
            tpBackup.Controls.Add(delBtn);
        }

        /// <summary>
        /// Deletes the file whose index is in the button's Tag. Every later row first moves up one
        /// row height and its Tag drops by one, so deleting index 0 of three leaves rows tagged 0
        /// and 1 in the first two positions.
        /// </summary>
        private void btn_function(object sender, EventArgs e)
        {
            Button btn = sender as Button;
            if (btn != null)
            {
                int index = (int)btn.Tag;
                for (int i = index + 1; i < m_attachedFiles.Count; i++)
                {
                    buttons[i].Tag = i - 1;
                    // labels[0] is read before anything is removed, so its height is the row
                    // height even when index 0 is the one being deleted.
                    labels[i].Top -= labels[0].Height;
                    buttons[i].Top -= labels[0].Height;
                }
                m_attachedFiles.RemoveAt(index);
                Label tmplabel = labels[index];
                labels.Remove(tmplabel);
                tpBackup.Controls.Remove(tmplabel);


                Button tmpbtn = buttons[index];
                buttons.Remove(tmpbtn);
                tpBackup.Controls.Remove(tmpbtn);
            }
        }

        /// <summary>
        /// Needs a connected device, and when a model number is shown it must start with G; an
        /// empty model field skips the model check.
        /// </summary>
        private void button_attachVoiceFiles_Click(object sender, EventArgs e)
        {
            if (U3DeviceList.Instance.Devices.Count == 0)
            {
                ShowNoDeviceConnectedWarning();
                return;
            }
            if (!String.IsNullOrEmpty(textBox_modelNumber.Text) && textBox_modelNumber.Text[0] != 'G')
            {
                ShowSomeWarning("Only extract voice record files from Gx series device.");
                return;
            }
            m_AttachVoiceForm.ShowDialog();
        }

        #region Dispose

        /// <summary>
        /// components holds the timer, so disposing it stops the date updates.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
                // The shared device and progress signals outlive the page; under Mono an Invoke
                // on a disposed page throws on the signalling thread.
                MessageProcess.MessageProcess.GetInstance().sig_DeviceChange -= DeviceChange;
                LogExtraction.LogExtraction.GetInstance().progressUpdater.SendShowPercentageRequest -= ShowPercentage;
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// In R1_Debug_U4DataSystem mode the phone number box holds the device IP. A non-empty
        /// value is written to the DeviceIP setting and the bulletin board, then the config is
        /// saved.
        /// </summary>
        private void button_ChangeIP_Click(object sender, EventArgs e)
        {
            if ( textBox_phoneNumber.Text.Length > 0)
            {
                Configuration cfa = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.None);
                AppSettingsSection asc = cfa.AppSettings;
                asc.Settings["DeviceIP"].Value = textBox_phoneNumber.Text;
                BulletinBoard.Instance.Informations["DeviceIP"].ItemValue = textBox_phoneNumber.Text;
                cfa.Save(ConfigurationSaveMode.Modified);
                PPSMessageBox.PromptSuccess("Update Device IP Successfully", "Update device IP successfully.\n" + ConfigurationManager.AppSettings["DeviceIP"].ToString() + "\n" + ConfigurationManager.AppSettings["ServerIndex"].ToString());
            }
            else
            {
                PPSMessageBox.Question("Please input device IP.");
            }
        }

        #endregion

        #region Component Designer generated code
        /// <summary>
        /// This method is required for Windows Forms designer support.
        /// Do not change the method contents inside the source code editor. The Forms designer might
        /// not be able to load this method if it was changed manually.
        /// </summary>
        /// 
        private System.ComponentModel.IContainer components;
        private TopBar tbNew;
        /// <summary>
        /// Panel holding the fields and also the attachment rows added at run time.
        /// </summary>
        private TitlePanel tpBackup;
        private ToolBarImageButton btnBack;
        private PPSPictureBox ppsPictureBox1;
        private System.Windows.Forms.Timer timer1;
        private Button button_submit;
        private Label label_Item2;
        private Label label1;
        private TextBox textBox_companyName;
        private Label label_Item3;
        private TextBox textBox_yourName;
        private Label label_Item5;
        private TextBox textBox_phoneNumber;
        private Label label_Item4;
        private TextBox textBox_city;
        private TextBox textBox_email;
        private Label label_Item6;
        private Label label_Item7;
        private Label label_Item8;
        private TextBox textBox_modelNumber;
        private Label label_Item10;
        private Label label_feedback;
        private ComboBox comboBox_SystemEnvi;
        private TextBox textBox_SerialNumber;
        private Label label_Item9;
        private Label label_asterisk4;
        private Label label_asterisk3;
        private Label label_asterisk2;
        private Label label_asterisk;
        private TextBox textBox_imageVersion;
        private Label label_Item11;
        private TextBox textBox_dateTime;
        private Label label_Item12;
        private Button button_attach;
        private Label label_R1DebugVersion;
        private Label label_R1Debug_fieldrssi;
        private Button button_ChangeIP;
        private Label label_ZC;
        private TextBox textBox_ZC;
        private RichTextBox richTextBox_description;
        private Label label_asterisk5;
        private Button button_attachVoiceFiles;

        /// <summary>
        /// Designer-built layout that also attaches the timer Tick and the button Click handlers
        /// used above, so renaming a handler means changing it here too.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(LogUploadUI));
            this.timer1 = new System.Windows.Forms.Timer(this.components);
            this.tpBackup = new TitlePanel();
            this.button_attachVoiceFiles = new Button();
            this.label_asterisk5 = new System.Windows.Forms.Label();
            this.richTextBox_description = new RichTextBox();
            this.textBox_ZC = new System.Windows.Forms.TextBox();
            this.label_ZC = new System.Windows.Forms.Label();
            this.button_ChangeIP = new System.Windows.Forms.Button();
            this.label_R1Debug_fieldrssi = new System.Windows.Forms.Label();
            this.label_R1DebugVersion = new System.Windows.Forms.Label();
            this.button_attach = new System.Windows.Forms.Button();
            this.textBox_dateTime = new System.Windows.Forms.TextBox();
            this.label_Item12 = new System.Windows.Forms.Label();
            this.textBox_imageVersion = new System.Windows.Forms.TextBox();
            this.label_Item11 = new System.Windows.Forms.Label();
            this.label_asterisk4 = new System.Windows.Forms.Label();
            this.label_asterisk3 = new System.Windows.Forms.Label();
            this.label_asterisk2 = new System.Windows.Forms.Label();
            this.label_asterisk = new System.Windows.Forms.Label();
            this.comboBox_SystemEnvi = new System.Windows.Forms.ComboBox();
            this.label_feedback = new System.Windows.Forms.Label();
            this.label_Item10 = new System.Windows.Forms.Label();
            this.textBox_SerialNumber = new System.Windows.Forms.TextBox();
            this.textBox_modelNumber = new System.Windows.Forms.TextBox();
            this.label_Item9 = new System.Windows.Forms.Label();
            this.label_Item8 = new System.Windows.Forms.Label();
            this.label_Item7 = new System.Windows.Forms.Label();
            this.textBox_email = new System.Windows.Forms.TextBox();
            this.label_Item6 = new System.Windows.Forms.Label();
            this.textBox_city = new System.Windows.Forms.TextBox();
            this.label_Item5 = new System.Windows.Forms.Label();
            this.textBox_phoneNumber = new System.Windows.Forms.TextBox();
            this.label_Item4 = new System.Windows.Forms.Label();
            this.textBox_yourName = new System.Windows.Forms.TextBox();
            this.label_Item3 = new System.Windows.Forms.Label();
            this.textBox_companyName = new System.Windows.Forms.TextBox();
            this.label1 = new System.Windows.Forms.Label();
            this.label_Item2 = new System.Windows.Forms.Label();
            this.button_submit = new System.Windows.Forms.Button();
            this.ppsPictureBox1 = new PPSPictureBox();
            this.tbNew = new TopBar();
            this.btnBack = new ToolBarImageButton();
            this.tpBackup.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ppsPictureBox1)).BeginInit();
            this.tbNew.SuspendLayout();
            this.SuspendLayout();
            // 
            // timer1
            // 
            this.timer1.Interval = 1000;
            this.timer1.Tick += new System.EventHandler(this.timer1_Tick);
            // 
            // tpBackup
            // 
            this.tpBackup.BackColor = System.Drawing.Color.White;
            this.tpBackup.BorderColor = System.Drawing.Color.FromArgb(((int)(((byte)(128)))), ((int)(((byte)(155)))), ((int)(((byte)(16)))));
            this.tpBackup.Controls.Add(this.button_attachVoiceFiles);
            this.tpBackup.Controls.Add(this.label_asterisk5);
            this.tpBackup.Controls.Add(this.richTextBox_description);
            this.tpBackup.Controls.Add(this.textBox_ZC);
            this.tpBackup.Controls.Add(this.label_ZC);
            this.tpBackup.Controls.Add(this.button_ChangeIP);
            this.tpBackup.Controls.Add(this.label_R1Debug_fieldrssi);
            this.tpBackup.Controls.Add(this.label_R1DebugVersion);
            this.tpBackup.Controls.Add(this.button_attach);
            this.tpBackup.Controls.Add(this.textBox_dateTime);
            this.tpBackup.Controls.Add(this.label_Item12);
            this.tpBackup.Controls.Add(this.textBox_imageVersion);
            this.tpBackup.Controls.Add(this.label_Item11);
            this.tpBackup.Controls.Add(this.label_asterisk4);
            this.tpBackup.Controls.Add(this.label_asterisk3);
            this.tpBackup.Controls.Add(this.label_asterisk2);
            this.tpBackup.Controls.Add(this.label_asterisk);
            this.tpBackup.Controls.Add(this.comboBox_SystemEnvi);
            this.tpBackup.Controls.Add(this.label_feedback);
            this.tpBackup.Controls.Add(this.label_Item10);
            this.tpBackup.Controls.Add(this.textBox_SerialNumber);
            this.tpBackup.Controls.Add(this.textBox_modelNumber);
            this.tpBackup.Controls.Add(this.label_Item9);
            this.tpBackup.Controls.Add(this.label_Item8);
            this.tpBackup.Controls.Add(this.label_Item7);
            this.tpBackup.Controls.Add(this.textBox_email);
            this.tpBackup.Controls.Add(this.label_Item6);
            this.tpBackup.Controls.Add(this.textBox_city);
            this.tpBackup.Controls.Add(this.label_Item5);
            this.tpBackup.Controls.Add(this.textBox_phoneNumber);
            this.tpBackup.Controls.Add(this.label_Item4);
            this.tpBackup.Controls.Add(this.textBox_yourName);
            this.tpBackup.Controls.Add(this.label_Item3);
            this.tpBackup.Controls.Add(this.textBox_companyName);
            this.tpBackup.Controls.Add(this.label1);
            this.tpBackup.Controls.Add(this.label_Item2);
            this.tpBackup.Controls.Add(this.button_submit);
            this.tpBackup.Controls.Add(this.ppsPictureBox1);
            resources.ApplyResources(this.tpBackup, "tpBackup");
            this.tpBackup.ForeColor = System.Drawing.Color.White;
            this.tpBackup.LanguageKey = null;
            this.tpBackup.Name = "tpBackup";
            this.tpBackup.TitleBackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(173)))), ((int)(((byte)(0)))));
            this.tpBackup.TitleHeight = 28;
            // 
            // button_attachVoiceFiles
            // 
            this.button_attachVoiceFiles.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.button_attachVoiceFiles, "button_attachVoiceFiles");
            this.button_attachVoiceFiles.Name = "button_attachVoiceFiles";
            this.button_attachVoiceFiles.UseVisualStyleBackColor = true;
            this.button_attachVoiceFiles.Click += new System.EventHandler(this.button_attachVoiceFiles_Click);
            // 
            // label_asterisk5
            // 
            resources.ApplyResources(this.label_asterisk5, "label_asterisk5");
            this.label_asterisk5.ForeColor = System.Drawing.Color.Red;
            this.label_asterisk5.Name = "label_asterisk5";
            // 
            // richTextBox_description
            // 
            resources.ApplyResources(this.richTextBox_description, "richTextBox_description");
            this.richTextBox_description.Name = "richTextBox_description";
            // 
            // textBox_ZC
            // 
            resources.ApplyResources(this.textBox_ZC, "textBox_ZC");
            this.textBox_ZC.Name = "textBox_ZC";
            // 
            // label_ZC
            // 
            resources.ApplyResources(this.label_ZC, "label_ZC");
            this.label_ZC.ForeColor = System.Drawing.Color.Black;
            this.label_ZC.Name = "label_ZC";
            // 
            // button_ChangeIP
            // 
            this.button_ChangeIP.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.button_ChangeIP, "button_ChangeIP");
            this.button_ChangeIP.Name = "button_ChangeIP";
            this.button_ChangeIP.UseVisualStyleBackColor = true;
            this.button_ChangeIP.Click += new System.EventHandler(this.button_ChangeIP_Click);
            // 
            // label_R1Debug_fieldrssi
            // 
            resources.ApplyResources(this.label_R1Debug_fieldrssi, "label_R1Debug_fieldrssi");
            this.label_R1Debug_fieldrssi.ForeColor = System.Drawing.Color.Red;
            this.label_R1Debug_fieldrssi.Name = "label_R1Debug_fieldrssi";
            // 
            // label_R1DebugVersion
            // 
            resources.ApplyResources(this.label_R1DebugVersion, "label_R1DebugVersion");
            this.label_R1DebugVersion.ForeColor = System.Drawing.Color.Red;
            this.label_R1DebugVersion.Name = "label_R1DebugVersion";
            // 
            // button_attach
            // 
            this.button_attach.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.button_attach, "button_attach");
            this.button_attach.Name = "button_attach";
            this.button_attach.UseVisualStyleBackColor = true;
            this.button_attach.Click += new System.EventHandler(this.button_attach_Click);
            // 
            // textBox_dateTime
            // 
            resources.ApplyResources(this.textBox_dateTime, "textBox_dateTime");
            this.textBox_dateTime.Name = "textBox_dateTime";
            // 
            // label_Item12
            // 
            resources.ApplyResources(this.label_Item12, "label_Item12");
            this.label_Item12.ForeColor = System.Drawing.Color.Black;
            this.label_Item12.Name = "label_Item12";
            // 
            // textBox_imageVersion
            // 
            resources.ApplyResources(this.textBox_imageVersion, "textBox_imageVersion");
            this.textBox_imageVersion.Name = "textBox_imageVersion";
            // 
            // label_Item11
            // 
            resources.ApplyResources(this.label_Item11, "label_Item11");
            this.label_Item11.ForeColor = System.Drawing.Color.Black;
            this.label_Item11.Name = "label_Item11";
            // 
            // label_asterisk4
            // 
            resources.ApplyResources(this.label_asterisk4, "label_asterisk4");
            this.label_asterisk4.ForeColor = System.Drawing.Color.Red;
            this.label_asterisk4.Name = "label_asterisk4";
            // 
            // label_asterisk3
            // 
            resources.ApplyResources(this.label_asterisk3, "label_asterisk3");
            this.label_asterisk3.ForeColor = System.Drawing.Color.Red;
            this.label_asterisk3.Name = "label_asterisk3";
            // 
            // label_asterisk2
            // 
            resources.ApplyResources(this.label_asterisk2, "label_asterisk2");
            this.label_asterisk2.ForeColor = System.Drawing.Color.Red;
            this.label_asterisk2.Name = "label_asterisk2";
            // 
            // label_asterisk
            // 
            resources.ApplyResources(this.label_asterisk, "label_asterisk");
            this.label_asterisk.ForeColor = System.Drawing.Color.Red;
            this.label_asterisk.Name = "label_asterisk";
            // 
            // comboBox_SystemEnvi
            // 
            this.comboBox_SystemEnvi.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBox_SystemEnvi.FormattingEnabled = true;
            resources.ApplyResources(this.comboBox_SystemEnvi, "comboBox_SystemEnvi");
            this.comboBox_SystemEnvi.Name = "comboBox_SystemEnvi";
            // 
            // label_feedback
            // 
            resources.ApplyResources(this.label_feedback, "label_feedback");
            this.label_feedback.ForeColor = System.Drawing.Color.LawnGreen;
            this.label_feedback.Name = "label_feedback";
            // 
            // label_Item10
            // 
            resources.ApplyResources(this.label_Item10, "label_Item10");
            this.label_Item10.ForeColor = System.Drawing.Color.Black;
            this.label_Item10.Name = "label_Item10";
            // 
            // textBox_SerialNumber
            // 
            resources.ApplyResources(this.textBox_SerialNumber, "textBox_SerialNumber");
            this.textBox_SerialNumber.Name = "textBox_SerialNumber";
            // 
            // textBox_modelNumber
            // 
            resources.ApplyResources(this.textBox_modelNumber, "textBox_modelNumber");
            this.textBox_modelNumber.Name = "textBox_modelNumber";
            // 
            // label_Item9
            // 
            resources.ApplyResources(this.label_Item9, "label_Item9");
            this.label_Item9.ForeColor = System.Drawing.Color.Black;
            this.label_Item9.Name = "label_Item9";
            // 
            // label_Item8
            // 
            resources.ApplyResources(this.label_Item8, "label_Item8");
            this.label_Item8.ForeColor = System.Drawing.Color.Black;
            this.label_Item8.Name = "label_Item8";
            // 
            // label_Item7
            // 
            resources.ApplyResources(this.label_Item7, "label_Item7");
            this.label_Item7.ForeColor = System.Drawing.Color.Black;
            this.label_Item7.Name = "label_Item7";
            // 
            // textBox_email
            // 
            resources.ApplyResources(this.textBox_email, "textBox_email");
            this.textBox_email.Name = "textBox_email";
            // 
            // label_Item6
            // 
            resources.ApplyResources(this.label_Item6, "label_Item6");
            this.label_Item6.ForeColor = System.Drawing.Color.Black;
            this.label_Item6.Name = "label_Item6";
            // 
            // textBox_city
            // 
            resources.ApplyResources(this.textBox_city, "textBox_city");
            this.textBox_city.Name = "textBox_city";
            // 
            // label_Item5
            // 
            resources.ApplyResources(this.label_Item5, "label_Item5");
            this.label_Item5.ForeColor = System.Drawing.Color.Black;
            this.label_Item5.Name = "label_Item5";
            // 
            // textBox_phoneNumber
            // 
            resources.ApplyResources(this.textBox_phoneNumber, "textBox_phoneNumber");
            this.textBox_phoneNumber.Name = "textBox_phoneNumber";
            // 
            // label_Item4
            // 
            resources.ApplyResources(this.label_Item4, "label_Item4");
            this.label_Item4.ForeColor = System.Drawing.Color.Black;
            this.label_Item4.Name = "label_Item4";
            // 
            // textBox_yourName
            // 
            resources.ApplyResources(this.textBox_yourName, "textBox_yourName");
            this.textBox_yourName.Name = "textBox_yourName";
            // 
            // label_Item3
            // 
            resources.ApplyResources(this.label_Item3, "label_Item3");
            this.label_Item3.ForeColor = System.Drawing.Color.Black;
            this.label_Item3.Name = "label_Item3";
            // 
            // textBox_companyName
            // 
            resources.ApplyResources(this.textBox_companyName, "textBox_companyName");
            this.textBox_companyName.Name = "textBox_companyName";
            // 
            // label1
            // 
            resources.ApplyResources(this.label1, "label1");
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Name = "label1";
            // 
            // label_Item2
            // 
            resources.ApplyResources(this.label_Item2, "label_Item2");
            this.label_Item2.ForeColor = System.Drawing.Color.Black;
            this.label_Item2.Name = "label_Item2";
            // 
            // button_submit
            // 
            this.button_submit.ForeColor = System.Drawing.Color.Black;
            resources.ApplyResources(this.button_submit, "button_submit");
            this.button_submit.Name = "button_submit";
            this.button_submit.UseVisualStyleBackColor = true;
            this.button_submit.Click += new System.EventHandler(this.button_submit_Click);
            // 
            // ppsPictureBox1
            // 
            this.ppsPictureBox1.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(136)))), ((int)(((byte)(173)))), ((int)(((byte)(0)))));
            this.ppsPictureBox1.Image = global::View.Properties.Resources.WhiteTriangle;
            resources.ApplyResources(this.ppsPictureBox1, "ppsPictureBox1");
            this.ppsPictureBox1.Name = "ppsPictureBox1";
            this.ppsPictureBox1.SetLocation = false;
            this.ppsPictureBox1.TabStop = false;
            this.ppsPictureBox1.Tag = "1";
            // 
            // tbNew
            // 
            this.tbNew.BackColor = System.Drawing.Color.Transparent;
            this.tbNew.BackgroundImage = global::View.Properties.Resources.Toolbar_bg;
            this.tbNew.Controls.Add(this.btnBack);
            resources.ApplyResources(this.tbNew, "tbNew");
            this.tbNew.LanguageKey = null;
            this.tbNew.Name = "tbNew";
            // 
            // btnBack
            // 
            this.btnBack.ActivedForeColor = System.Drawing.Color.White;
            this.btnBack.BackColor = System.Drawing.Color.Transparent;
            this.btnBack.BackgroundImage = global::View.Properties.Resources.NewBack;
            resources.ApplyResources(this.btnBack, "btnBack");
            this.btnBack.Cursor = System.Windows.Forms.Cursors.Hand;
            this.btnBack.LanguageKey = null;
            this.btnBack.Name = "btnBack";
            this.btnBack.SetLocation = false;
            this.btnBack.TextLeft = 50;
            this.btnBack.TextRightGap = 0;
            this.btnBack.Click += new System.EventHandler(this.btnBack_Click);
            // 
            // LogUploadUI
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tpBackup);
            this.Controls.Add(this.tbNew);
            this.Name = "LogUploadUI";
            this.tpBackup.ResumeLayout(false);
            this.tpBackup.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.ppsPictureBox1)).EndInit();
            this.tbNew.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        #endregion
    }
}
