/*
 * Shows a borderless, rounded, always-on-top login dialog where the user picks one of the enabled
 * user types, enters a name and password, and publishes the chosen identity on the shared
 * BulletinBoard. The constructor records a DPI percentage, builds the type choices through InitUI
 * and seeds the board. InitUI and the combo box handler both write InitSet.Instance.LoginUserType
 * and reload the last user name for that type. Login stores the identity, records the login with
 * an MD5 hex of the password and closes with OK, while Cancel or Escape closes with No.
 */
#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using System.Runtime.InteropServices;
using System.Security.Cryptography;
using System.Text;
using System.Windows.Forms;
using ValnoLia.U4.Controls;
using PelsaVan;
using PelsaVan.DataRepository;
using PelsaVan.PpsSystemData;
using RenleVik.Properties;

#endregion

namespace View.Model
{
    public class Login : Form
    {
        /// <summary>
        /// Corner radius used by ResetClient to clip the window; setting a different value rebuilds
        /// the region at once, and setting the same value does nothing.
        /// </summary>
        [DefaultValue(20)]
        public int Radius
        {
            get
            {
                return radius;
            }
            set
            {
                if (radius != value)
                {
                    radius = value;
                    ResetClient();
                }
            }
        }

        private int radius = 20;
        /// <summary>
        /// Order matters here: InitializeComponent creates the controls that InitUI and ResetClient
        /// touch, and InitUI must run before the board is seeded because it sets LoginUserType,
        /// which is stored under "UserType".
        /// </summary>
        public Login()
        {
            this.InitializeComponent();
            Graphics g = CreateGraphics();
            // Maps the screen's horizontal DPI to a scale percentage, for example 144 DPI gives
            // 150; any DPI other than 96, 120, 144 or 192 leaves DpiPercent as it was.
            if (g.DpiX == 96)
                InitSet.Instance.DpiPercent = 100;
            else if (g.DpiX == 120)
                InitSet.Instance.DpiPercent = 125;
            else if (g.DpiX == 144)
                InitSet.Instance.DpiPercent = 150;
            else if (g.DpiX == 192)
                InitSet.Instance.DpiPercent = 200;
            
            InitUI();

            this.ResetClient();

            this.tbPassword.Select();

            // Seeds the board with placeholder values so the three keys exist before login;
            // btLogin_Click later replaces each one by indexer.
            var defaultActiveUserName = "admin";

            var defaultActiveUserId = default(object);

            BulletinItem userName = new BulletinItem("UserName", defaultActiveUserName);

            BulletinBoard.Instance.Informations.Add("UserName", userName);

            BulletinItem userType = new BulletinItem("UserType", (int)InitSet.Instance.LoginUserType);

            BulletinBoard.Instance.Informations.Add("UserType", userType);

            BulletinItem userId = new BulletinItem("UserID", defaultActiveUserId);

            BulletinBoard.Instance.Informations.Add("UserID", userId);
        }

        /// <summary>
        /// Builds the list of user types from the InitSet enable flags, in a fixed order: Engineer,
        /// Operator, QA, External_operator, IPQC.
        /// </summary>
        public void InitUI()
        {
            Dictionary<UserType, string> dicType = new Dictionary<UserType, string>();

            if (InitSet.Instance.EnableUseEngineerVersion)
                dicType.Add(UserType.Engineer, LKeyU4.Login_M_Engineer);

            if (InitSet.Instance.EnableUseBusinessVersion)
                dicType.Add(UserType.Operator, LKeyU4.Login_M_Business);

            if (InitSet.Instance.EnableUseManufactureVersion)
                dicType.Add(UserType.QA, LKeyU4.Login_M_Manufacture);

            if (InitSet.Instance.EnableUseCustomerVersion)
                dicType.Add(UserType.External_operator, LKeyU4.Login_M_Customer);

            if (InitSet.Instance.EnableUseRepairVersion)
                dicType.Add(UserType.IPQC, LKeyU4.Login_M_Repair);

            // With no type enabled the method returns early, so login stays disabled and
            // LoginUserType and the user name are left untouched.
            if (dicType.Count == 0)
            {
                cmbType.Visible = false;
                lblUserType.Visible = true;
                lblUserType.Text = string.Empty;
                btnLogin.Enabled = false;
                return;
            }

            // With a single type there is nothing to choose: External_operator hides every type
            // control, while any other type is shown as plain label text.
            if (dicType.Count == 1)
            {
                if (dicType.ContainsKey(UserType.External_operator))
                {
                    labType.Visible = false;
                    cmbType.Visible = false;
                    lblUserType.Visible = false;
                }
                else
                {
                    cmbType.Visible = false;
                    lblUserType.Visible = true;
                    lblUserType.Text = dicType.First().Value;
                }
            }
            else
            {
                lblUserType.Visible = false;
                cmbType.Visible = true;
                // Example: if Engineer and QA are enabled, the combo shows their captions with
                // values (int)UserType.Engineer and (int)UserType.QA, and Engineer is selected
                // first. DisplayMember and ValueMember are set before DataSource so SelectedValue
                // is already the int when selection events fire.
                var values = new List<object>();
                foreach (var item in dicType)
                {
                    values.Add(new { Name = item.Value, Value = (int)item.Key });
                }
                cmbType.DisplayMember = "Name";
                cmbType.ValueMember = "Value";
                cmbType.DataSource = values;
                cmbType.SelectedIndex = 0;
            }

            // Whatever the combo events did, the first enabled type becomes the active one here.
            InitSet.Instance.LoginUserType = dicType.First().Key;
            SetDefaultUserName(InitSet.Instance.LoginUserType);
        }

        /// <summary>
        /// Fills the user box with the most recent user name stored for the given type, or clears
        /// it when the repository returns null.
        /// </summary>
        private void SetDefaultUserName(UserType uType)
        {
            var setting = new PpsSettingDataRepository();
            var entUserName = setting.GetLastestLoginUserName(uType);
            if (entUserName != null)
            {
                tbUser.Text = entUserName.SysLoginUserName;
            }
            else
            {
                tbUser.Text = null;
            }
        }

        /// <summary>
        /// Setting DialogResult to OK closes the dialog when it is shown modally; the board entries
        /// are then overwritten with the typed name, the current type and a null user id.
        /// </summary>
        private void btLogin_Click(object sender, EventArgs e)
        {
            var userName = this.tbUser.Text;
            string userPassword = this.tbPassword.Text;
            var userId = default(object);

            bool bCheck = false;

            bCheck = true;
            if (bCheck)
            {
                this.DialogResult = DialogResult.OK;

                BulletinItem userNameBulletin = new BulletinItem("UserName", userName);

                BulletinBoard.Instance.Informations["UserName"] = userNameBulletin;

                BulletinItem userType = new BulletinItem("UserType", (int)InitSet.Instance.LoginUserType);

                BulletinBoard.Instance.Informations["UserType"] = userType;

                BulletinItem userIdBulletin = new BulletinItem("UserID", userId);

                BulletinBoard.Instance.Informations["UserID"] = userIdBulletin;

                IPpsSettingDataRepository repository = new PpsSettingDataRepository();
                // The login is recorded with the password's MD5 hex string, never the plain text,
                // stamped with the local time.
                repository.UpdateLastLoginDate((int)InitSet.Instance.LoginUserType, userName, md5(userPassword), DateTime.Now);
            }
            else
            {
                PPSMessageBox.Error(LKeyU4.Login_PleaseReenterUserNamePassword);
            }
        }

        private void btCancel_Click(object sender, EventArgs e)
        {
            this.DialogResult = DialogResult.No;
        }

        /// <summary>
        /// KeyPreview is enabled in InitializeComponent, so Escape reaches this override even while
        /// a text box has focus.
        /// </summary>
        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            if (e.KeyCode == Keys.Escape)
                this.btCancel_Click(null, EventArgs.Empty);
        }

        private void tbUser_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                this.tbPassword.Select();
        }

        /// <summary>
        /// Enter in the password box acts like pressing Login, and Enter in the user box only moves
        /// focus to the password.
        /// </summary>
        private void tbPassword_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Enter)
                this.btLogin_Click(null, EventArgs.Empty);
        }

        /// <summary>
        /// Clips the window to the path ArcRegion.GetArcRegion returns for the form's full bounds
        /// and Radius; it skips zero sizes, which occur before the form has been laid out.
        /// </summary>
        private void ResetClient()
        {
            if (this.Width == 0 || this.Height == 0)
                return;
            GraphicsPath path = ArcRegion.GetArcRegion(new Rectangle(0, 0, this.Width, this.Height), this.Radius);
            this.Region = new Region(path);
        }

        private bool userPasswordCheck(string user, string password, int iPPStype, ref object objUserId)
        {
            return false;
        }


        #region 
        /// <summary>
        /// The method of password encrypted to MD5
        /// 
        /// 用户密码加密  MD5
        /// </summary>
        /// <param name="inputString"></param>
        /// <returns></returns>
        string md5(string inputString)
        {
            // Encoding.ASCII turns any non-ASCII character into '?', so such passwords hash as if
            // they were typed with question marks. Each of the 16 hash bytes is written as two
            // lowercase hex digits, for example 0x0A becomes "0a", giving a 32-character string.
            MD5CryptoServiceProvider md5CPS = new MD5CryptoServiceProvider();
            byte[] md5Data = md5CPS.ComputeHash(Encoding.ASCII.GetBytes(inputString));
            System.Text.StringBuilder sbString = new System.Text.StringBuilder();
            for (int loop = 0; loop < md5Data.Length; loop++)
            {
                sbString.AppendFormat("{0:x2}", md5Data[loop]);
            }
            return sbString.ToString().Trim();
        }
        #endregion




        /// <summary>
        /// Maps the selected int value back to a UserType and reloads that type's last user name; a
        /// value outside 0 to 4 keeps the previous type but still reloads the name.
        /// </summary>
        private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
        {
            var cmb = (PPSComboBox) sender;
            switch ((int)cmb.SelectedValue)
            {
                case 0:
                    InitSet.Instance.LoginUserType = UserType.Engineer;
                    break;
                case 1:
                    InitSet.Instance.LoginUserType = UserType.QA;
                    break;
                case 2:
                    InitSet.Instance.LoginUserType = UserType.Operator;
                    break;
                case 3:
                    InitSet.Instance.LoginUserType = UserType.External_operator;
                    break;
                case 4:
                    InitSet.Instance.LoginUserType = UserType.IPQC;
                    break;
            }
            
            SetDefaultUserName(InitSet.Instance.LoginUserType);
        }

        [DllImport("user32.dll", EntryPoint = "SendMessageA")]
        static extern int SendMessage(int hwnd, int wMsg, int wParam, int lParam);
        [DllImport("user32.dll")]
        static extern int ReleaseCapture();

        private const int WM_NCLBUTTONDOWN = 0XA1;
        private const int HTCAPTION = 2;
        /// <summary>
        /// Hooked to the form and several labels: releasing the mouse capture and sending
        /// WM_NCLBUTTONDOWN with HTCAPTION makes Windows treat the press as a title-bar drag, so
        /// the borderless window can be moved.
        /// </summary>
        private void Login_MouseDown(object sender, System.Windows.Forms.MouseEventArgs e)
        {
            ReleaseCapture();
            SendMessage(this.Handle.ToInt32(), WM_NCLBUTTONDOWN, HTCAPTION, 0);
        }

        private void Login_Load(object sender, EventArgs e)
        {
            ShowSYSMENU(this);
        }

        [DllImport("user32")]
        public static extern int GetSystemMenu(int hwnd, int bRevert);
        [DllImport("user32")]
        public static extern int DeleteMenu(int hMenu, int nPosition, int wFlags);
        private const int WS_SYSMENU = 0x00080000;
        private const int SC_MOVE = 0xF010;
        private const int SC_MINIMIZE = 0xF020;
        private const int SC_MAXIMIZE = 0xF030;
        private const int GWL_STYLE = (-16);

        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern IntPtr SetWindowLong(HandleRef hWnd, int nIndex, int dwNewLong);
        [System.Runtime.InteropServices.DllImport("user32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
        private static extern int GetWindowLong(HandleRef hWnd, int nIndex);

        /// <summary>
        /// Add SysBoxMenu ControlBoxItem
        /// </summary>
        /// <param name="form"></param>
        public static void ShowSYSMENU(System.Windows.Forms.Form form)
        {
            int oldGWL = GetWindowLong(new HandleRef(form, form.Handle), GWL_STYLE);
            SetWindowLong(new HandleRef(form, form.Handle), GWL_STYLE, oldGWL | WS_SYSMENU);

            InitSYSMENU(form);
        }
        /// <summary>
        /// SysBoxMenu ControlBoxItem Max and Min forbidden 
        /// </summary>
        /// <param name="form"></param>
        public static void InitSYSMENU(System.Windows.Forms.Form form)
        {
            // GetSystemMenu with bRevert 0 returns the window's own menu copy; wFlags 0 makes
            // DeleteMenu look up the minimize and maximize items by command id.
            int hMenu = GetSystemMenu(form.Handle.ToInt32(), 0);
            DeleteMenu(hMenu, SC_MINIMIZE, 0);//最小化
            DeleteMenu(hMenu, SC_MAXIMIZE, 0);//最大化
        }

        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the controls, applies their localized resources and wires the click, key and
        /// mouse-down handlers. It also makes the form borderless, double-buffered and top-most,
        /// with KeyPreview on so keys reach OnKeyDown first.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(Login));
            this.labPwd = new PPSLabel();
            this.labName = new PPSLabel();
            this.btnCancel = new PPSButton();
            this.btnLogin = new PPSButton();
            this.tbPassword = new PPSTextBox();
            this.tbUser = new PPSTextBox();
            this.labType = new PPSLabel();
            this.cmbType = new PPSComboBox();
            this.lblUserType = new PPSLabel();
            this.ppsLabel1 = new PPSLabel();
            this.SuspendLayout();
            // 
            // labPwd
            // 
            resources.ApplyResources(this.labPwd, "labPwd");
            this.labPwd.BackColor = Color.Transparent;
            this.labPwd.HelpKey = null;
            this.labPwd.LanguageKey = "A_Login_labPwd";
            this.labPwd.Name = "labPwd";
            this.labPwd.SetLocation = false;
            this.labPwd.MouseDown += new MouseEventHandler(this.Login_MouseDown);
            // 
            // labName
            // 
            resources.ApplyResources(this.labName, "labName");
            this.labName.BackColor = Color.Transparent;
            this.labName.HelpKey = null;
            this.labName.LanguageKey = "A_Login_labName";
            this.labName.Name = "labName";
            this.labName.SetLocation = false;
            this.labName.MouseDown += new MouseEventHandler(this.Login_MouseDown);
            // 
            // btnCancel
            // 
            this.btnCancel.BackColor = Color.Transparent;
            this.btnCancel.BorderColor = Color.FromArgb(115, 155, 30);
            this.btnCancel.Cursor = Cursors.Hand;
            this.btnCancel.DeepColor = Color.FromArgb(200, 200, 200);
            resources.ApplyResources(this.btnCancel, "btnCancel");
            this.btnCancel.HightColor = Color.White;
            this.btnCancel.LanguageKey = "A_Login_btnCancel";
            this.btnCancel.LightColor = Color.FromArgb(253, 253, 253);
            this.btnCancel.MiddleColor = Color.FromArgb(214, 214, 214);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.SetLocation = false;
            this.btnCancel.Click += new EventHandler(this.btCancel_Click);
            // 
            // btnLogin
            // 
            this.btnLogin.BackColor = Color.Transparent;
            this.btnLogin.BorderColor = Color.FromArgb(115, 155, 30);
            this.btnLogin.Cursor = Cursors.Hand;
            this.btnLogin.DeepColor = Color.FromArgb(200, 200, 200);
            resources.ApplyResources(this.btnLogin, "btnLogin");
            this.btnLogin.HightColor = Color.White;
            this.btnLogin.LanguageKey = "A_Login_btnLogin";
            this.btnLogin.LightColor = Color.FromArgb(253, 253, 253);
            this.btnLogin.MiddleColor = Color.FromArgb(214, 214, 214);
            this.btnLogin.Name = "btnLogin";
            this.btnLogin.SetLocation = false;
            this.btnLogin.Click += new EventHandler(this.btLogin_Click);
            // 
            // tbPassword
            // 
            resources.ApplyResources(this.tbPassword, "tbPassword");
            this.tbPassword.HelpKey = null;
            this.tbPassword.Name = "tbPassword";
            this.tbPassword.SetLocation = false;
            this.tbPassword.KeyDown += new KeyEventHandler(this.tbPassword_KeyDown);
            // 
            // tbUser
            // 
            resources.ApplyResources(this.tbUser, "tbUser");
            this.tbUser.HelpKey = null;
            this.tbUser.Name = "tbUser";
            this.tbUser.SetLocation = false;
            this.tbUser.KeyDown += new KeyEventHandler(this.tbUser_KeyDown);
            // 
            // labType
            // 
            resources.ApplyResources(this.labType, "labType");
            this.labType.BackColor = Color.Transparent;
            this.labType.HelpKey = null;
            this.labType.LanguageKey = null;
            this.labType.Name = "labType";
            this.labType.SetLocation = true;
            this.labType.MouseDown += new MouseEventHandler(this.Login_MouseDown);
            // 
            // cmbType
            // 
            this.cmbType.DropDownStyle = ComboBoxStyle.DropDownList;
            resources.ApplyResources(this.cmbType, "cmbType");
            this.cmbType.FormattingEnabled = true;
            this.cmbType.HelpKey = null;
            this.cmbType.LanguageKey = null;
            this.cmbType.Name = "cmbType";
            this.cmbType.SetLocation = false;
            this.cmbType.SelectedIndexChanged += new EventHandler(this.cmbType_SelectedIndexChanged);
            // 
            // lblUserType
            // 
            resources.ApplyResources(this.lblUserType, "lblUserType");
            this.lblUserType.BackColor = Color.Transparent;
            this.lblUserType.HelpKey = null;
            this.lblUserType.LanguageKey = null;
            this.lblUserType.Name = "lblUserType";
            this.lblUserType.SetLocation = true;
            // 
            // ppsLabel1
            // 
            resources.ApplyResources(this.ppsLabel1, "ppsLabel1");
            this.ppsLabel1.BackColor = Color.Transparent;
            this.ppsLabel1.HelpKey = null;
            this.ppsLabel1.LanguageKey = null;
            this.ppsLabel1.Name = "ppsLabel1";
            this.ppsLabel1.SetLocation = true;
            this.ppsLabel1.MouseDown += new MouseEventHandler(this.Login_MouseDown);
            // 
            // Login
            // 
            this.AutoScaleMode = AutoScaleMode.None;
            this.BackColor = Color.White;
            this.BackgroundImage = U4PPS.Properties.Resources.LoginBkg_MiddleEast;
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.ppsLabel1);
            this.Controls.Add(this.lblUserType);
            this.Controls.Add(this.cmbType);
            this.Controls.Add(this.labType);
            this.Controls.Add(this.labPwd);
            this.Controls.Add(this.labName);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnLogin);
            this.Controls.Add(this.tbPassword);
            this.Controls.Add(this.tbUser);
            this.DoubleBuffered = true;
            this.FormBorderStyle = FormBorderStyle.None;
            this.KeyPreview = true;
            this.Name = "Login";
            this.TopMost = true;
            this.Load += new EventHandler(this.Login_Load);
            this.MouseDown += new MouseEventHandler(this.Login_MouseDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Controls created in InitializeComponent; cmbType and lblUserType are switched between by
        /// InitUI depending on how many user types are enabled.
        /// </summary>
        private PPSTextBox tbUser;
        private PPSTextBox tbPassword;
        private PPSButton btnLogin;
        private PPSButton btnCancel;
        private PPSLabel labName;
        private PPSLabel labPwd;
        private PPSLabel labType;
        private PPSComboBox cmbType;
        private PPSLabel lblUserType;
        private PPSLabel ppsLabel1;
    }

}
