/*
 * Hosts the main window: a left menu area, a content area with a step bar and navigation title,
 * and a bottom status bar of version, user, device count and support details. The constructor
 * fills the status bar, subscribes to device-list changes and hands itself to MenuNavigator, which
 * then drives the menu bars, step bar and content area through the getters of IMenuViewHandler and
 * IStepViewHandler. Pages enter the content area through LoadContentPage, which disposes the
 * previous page, or through LoadTempContentPage, which only hides it. WndProc reacts to power
 * suspend and resume by dropping and re-creating USB devices when the CommraldafenType setting is
 * "1".
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using ValnoLia.U3.BussinessLayer;
using ValnoLia.U3.CommraldafenLayer;
using ValnoLia.U4.Controls;
using View.Navigator;
using PelsaVan;
using PelsaVan.Config;
using PelsaVan.DataRepository;
using RenleVik.Properties;
using ValnoLiaLog.Log;
using System.Runtime.InteropServices;
using System.Drawing;
using PelsaVan.OrgData;


namespace U4PPS
{
    public partial class U4PPSLayoutForm : BaseForm, IMenuViewHandler, IStepViewHandler
    {
        #region 定义常量
        /// <summary>
        /// Power broadcast message id and the wParam codes WndProc compares against; only suspend
        /// and resume-from-suspend have handling below.
        /// </summary>
        private const int WM_POWERBROADCAST = 536;
        private const int PBT_APMPOWERSTATUSCHANGE = 10;
        private const int PBT_APMRESUMEAUTOMATIC = 18;
        private const int PBT_APMRESUMESUSPEND = 7;
        private const int PBT_APMSUSPEND = 4;
        private const int PBT_POWERSETTINGCHANGE = 32787;
        #endregion
        /// <summary>
        /// Raised from the Resize handler when the window moves between normal and maximized, if
        /// SecondMenuNeedReArrangeWhenFormResize is set.
        /// </summary>
        public event ChangedFormMaxOrNormal OnChangedFormMaxOrRestore;
        /// <summary>
        /// Read only in the constructor to decide whether to subscribe to device-list changes.
        /// </summary>
        private bool EnableDetectDevice = true;
        /// <summary>
        /// Title and header heights are subtracted, together with a further 60, from the screen
        /// height when counting how many 75-pixel menu items fit.
        /// </summary>
        private const int titleHeight = 33;
        private const int headerHeight = 50;
        private const int WS_SYSMENU = 0x80000;
        private const int SC_MOVE = 0xF010;
        private const int SC_MINIMIZE = 0xF020;
        private const int SC_MAXIMIZE = 0xF030;

        /// <summary>
        /// Last window state seen by the Resize handler; it starts as Normal, the enum's default
        /// value.
        /// </summary>
        private FormWindowState m_FormWinState;

        public bool SecondMenuNeedReArrangeWhenFormResize { get; set; }

        /// <summary>
        /// One navigation title per level, index 0 being level 1; SetNavigatorBarTitle grows,
        /// overwrites and trims it.
        /// </summary>
        List<string> navigatorBarTitles = new List<string>();
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern int GetWindowLong(HandleRef hWnd, int nIndex);//此处的CharSet用来指定系统CharSet类型
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        private static extern IntPtr SetWindowLong(HandleRef hWnd, int nIndex, int dwNewLong);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int GetSystemMenu(int hwnd, int bRevert);
        [DllImport("user32.dll", CharSet = CharSet.Auto)]
        public static extern int DeleteMenu(int hMenu, int nPosition, int wFlags);
        #region 初始化
        public U4PPSLayoutForm()
        {
            // InitializeComponent must run first because SetStatusBar writes into the
            // designer-created labels and images.
            InitializeComponent();

            // In FieldCommraldafen mode the caption is a fixed string; otherwise it comes from the
            // ProductName app setting.
            if (ValnoLia.U3.CommraldafenLayer.GlobalDefine.GetMode() == ValnoLia.U3.CommraldafenLayer.AppMode.FieldCommraldafen)
            {
                this.Text = "FieldRSSIExtractionTool_V1-01_T01";
            }
            else
            {
                this.Text = System.Configuration.ConfigurationManager.AppSettings["ProductName"].ToString();
            }
            SetStatusBar();
            if (EnableDetectDevice)
            {
                // Removing before adding keeps this form's handler from being attached twice to
                // the shared device list.
                U3DeviceList.Instance.DeviceChange -= new DeviceChangeHandler(u3_DeviceChange);
                U3DeviceList.Instance.DeviceChange += new DeviceChangeHandler(u3_DeviceChange);
            }
            // Passes this form as the menu view so the navigator can fill fbFirstBar and the other
            // bars returned by the getters below.
            MenuNavigator.Instance.LoadFirstMenuItems(this, InitSet.Instance.LoginUserType);
        }

        protected override void OnShown(EventArgs e)
        {
        }
        /// <summary>
        /// 通过权限列表修改左侧菜单
        /// </summary>
        /// <param name="firstMenuBtnList">菜单按钮列表</param>
        public virtual void CustomFirstMenuByUserType(ref List<FunctionButton> firstMenuBtnList)
        {
            // A null or empty list is left unchanged. In Bo radio mode, each name in
            // functionNameList whose button is found in the list is removed from it; other modes
            // keep the list as given. Virtual so derived forms can apply their own filtering.
            if (firstMenuBtnList == null || firstMenuBtnList.Count == 0)
                return;
            //BO模式
            if (InitSet.Instance.CurrentRadioType == RadioType.Bo)
            {
                List<string> functionNameList = new List<string>();
                foreach (var functionName in functionNameList)
                {
                    FunctionButton fButton = firstMenuBtnList.Find(m => m.Name == functionName);
                    if (fButton != null)
                        firstMenuBtnList.Remove(fButton);
                }
            }
        }
        private void SetStatusBar()
        {
            // Logo and product images are loaded only when the named file exists in the status-bar
            // image folder; otherwise the designer image stays.
            string strLogo = Path.Combine(PelsaVan.FilePath.PathsManagement.GetStatusBarImgPath(), BulletinBoard.Instance.Informations["UniLogo"].ItemValue.ToString());
            if (File.Exists(strLogo))
                this.imgLogo.BackgroundImage = Image.FromFile(strLogo);
            string strporudctName = Path.Combine(PelsaVan.FilePath.PathsManagement.GetStatusBarImgPath(), BulletinBoard.Instance.Informations["ProductImgName"].ItemValue.ToString());
            if (File.Exists(strporudctName))
                this.imgProductName.BackgroundImage = Image.FromFile(strporudctName);
            this.lblCompanyLink.Text = BulletinBoard.Instance.Informations["UniPage"].ItemValue.ToString();
            this.lblVersionTxt.Text = BulletinBoard.Instance.Informations["Version"].ItemValue.ToString() + " " + BulletinBoard.Instance.Informations["SubVersion"].ItemValue.ToString();
            this.lblUserTxt.Text = BulletinBoard.Instance.Informations["UserName"].ItemValue.ToString();
            this.lblDeviceCount.Text = BulletinBoard.Instance.Informations["RadioCount"].ItemValue.ToString();
            // With zero radios the device detail button starts disabled; u3_DeviceChange
            // re-evaluates this on later changes.
            if (Convert.ToInt32(BulletinBoard.Instance.Informations["RadioCount"].ItemValue) == 0)
                this.btnDetail.Enabled = false;
            IBbsDataRepository bulletinBoardDataRepository = new BbsDataRepository();
            List<CustomerSupport> customerSupportList = bulletinBoardDataRepository.GetCustomerSupport();
            // The first three support entries are shown in order as telephone, fax and e-mail
            // rows, name followed by a colon.
            if (customerSupportList != null)
            {
                this.lblTel.Text = this.lblTel.Text = customerSupportList[0].Name + ":";
                this.lblTelTxt.Text = customerSupportList[0].SupportInfo;
                this.lblFax.Text = customerSupportList[1].Name + ":";
                this.lblFaxTxt.Text = customerSupportList[1].SupportInfo;
                this.lblEmail.Text = customerSupportList[2].Name + ":";
                this.lblEmailTxt.Text = customerSupportList[2].SupportInfo;

            }
            // User types 0 to 4 select a localized role title; any other value keeps the title
            // from the form resources.
            int userType = Convert.ToInt32(BulletinBoard.Instance.Informations["UserType"].ItemValue);
            switch (userType)
            {
                case 0:
                    this.lblUserTitle.Text = LKeyU4.Login_M_Engineer;
                    break;
                case 1:
                    this.lblUserTitle.Text = LKeyU4.Login_M_Manufacture;
                    break;
                case 2:
                    this.lblUserTitle.Text = LKeyU4.Login_M_Business;
                    break;
                case 3:
                    this.lblUserTitle.Text = LKeyU4.Login_M_Customer;
                    break;
                case 4:
                    this.lblUserTitle.Text = LKeyU4.Login_M_Repair;
                    break;
                default:
                    break;
            }
        }



        /// <summary>
        /// 把传入控件放入内容显示区域
        /// </summary>
        /// <param name="page">要放入的页面</param>
        public void LoadPageInMainArea(PPSUserControl page)
        {
            // Clearing pnlwork also removes MainContentArea, the step bar panel and the title
            // panel, so the given page replaces the whole work area; Controls.Clear does not
            // dispose the removed controls.
            this.pnlwork.Controls.Clear();
            this.pnlwork.Controls.Add(page);
        }
        #endregion
        #region StatusBar事件
        private void lblCompanyLink_Click(object sender, EventArgs e)
        {
            string url = "http://" + this.lblCompanyLink.Text;
            System.Diagnostics.Process.Start(url);
        }



        private void imgAbout_Click(object sender, EventArgs e)
        {
            imgAbout.Cursor = Cursors.Hand;
            // Each click opens a new, non-modal About window.
            About about = new About();
            about.Show();
        }

        private void btnDetail_Click(object sender, EventArgs e)
        {
            // Shared by btnDetail and imgbtnDetail; the connected-devices dialog is modal, so the
            // cursor and status reset happen after it closes.
            frmConnectedDevices frmDeviceInfo = new frmConnectedDevices();
            frmDeviceInfo.ShowDialog();
            imgAbout.ButtonStatus = ButtonStatus.Normal;
            imgbtnDetail.Cursor = Cursors.Hand;
        }
        #endregion

        private void U4PPSLayoutForm_FormClosing(object sender, FormClosingEventArgs e)
        {

            string strExit = LKeyU4.U4PPSLayoutForm_Exit;
            // Any answer other than OK cancels the close; Exit goes through this same question.
            if (PPSMessageBox.Question(strExit, this.pnlwork) != DialogResult.OK)
            {
                e.Cancel = true;
            }
        }

        //记录窗体大小的变化，作出记录都是防止修改左侧按钮信息时，挑战窗口重新设置按钮的位置
        private void U4PPSLayoutForm_Resize(object sender, EventArgs e)
        {
            // Fires only on a real change between Normal and Maximized, ignoring transitions into
            // or out of Minimized, and only when rearranging is requested and someone subscribed;
            // the state is recorded every time.
            if (m_FormWinState != this.WindowState
                && m_FormWinState != FormWindowState.Minimized
                && this.WindowState != FormWindowState.Minimized
                && SecondMenuNeedReArrangeWhenFormResize
                && OnChangedFormMaxOrRestore != null)
                OnChangedFormMaxOrRestore();
            m_FormWinState = this.WindowState;
        }

        private int GetFirstMenuSupportItemCount()
        {
            // Worked example: not maximized with a 1040-pixel working area gives 768, then
            // 768-33-50-60 = 625, floor(625/75) = 8, remainder 25 is under 67, so 8 items.
            // Maximized on a 1080 screen with a 40-pixel taskbar gives 1040, 897 usable, floor
            // gives 11, remainder 72 is at least 67, so 12.
            int heightAll = 0;
            if (this.WindowState == FormWindowState.Maximized)
            {
                heightAll = this.Size.Height;
                var h = this.getCurTaskbarHeight();
                heightAll = SystemInformation.PrimaryMonitorSize.Height - h;
            }
            else
            {
                heightAll = SystemInformation.WorkingArea.Height >= 768 ? 768 : SystemInformation.WorkingArea.Height;
            }
            // A leftover of 67 pixels or more still counts as room for one more item.
            int height = heightAll - titleHeight - headerHeight - 60;
            int count = (int)Math.Floor(Convert.ToDecimal(height) / 75);
            if (height - (count * 75) >= 67)
            {
                count++;
            }
            return count;
        }

        public int getCurTaskbarHeight()
        {
            var heightVal = 0;
            // A working area as wide as the screen means a top or bottom taskbar, whose height is
            // the difference in heights; a taskbar on the left or right side yields 0.
            if (Screen.PrimaryScreen.Bounds.Width == Screen.PrimaryScreen.WorkingArea.Width
                && Screen.PrimaryScreen.WorkingArea.Y == 0)
            {
                // 任务栏在底部
                heightVal = Screen.PrimaryScreen.Bounds.Height - Screen.PrimaryScreen.WorkingArea.Height;
            }
            else if (Screen.PrimaryScreen.Bounds.Width == Screen.PrimaryScreen.WorkingArea.Width
                     && Screen.PrimaryScreen.WorkingArea.Y > 0)
            {
                // 任务栏在顶部
                heightVal = Screen.PrimaryScreen.Bounds.Height - Screen.PrimaryScreen.WorkingArea.Height;
            }
            return heightVal;

        }

        private int GetSecondMenuSupportItemCount()
        {
            // Same calculation as GetFirstMenuSupportItemCount, including the 768-pixel cap when
            // not maximized.
            int heightAll = 0;
            if (this.WindowState == FormWindowState.Maximized)
            {
                heightAll = this.Size.Height;
                var h = this.getCurTaskbarHeight();
                heightAll = SystemInformation.PrimaryMonitorSize.Height - h;
            }
            else
            {
                heightAll = SystemInformation.WorkingArea.Height >= 768 ? 768 : SystemInformation.WorkingArea.Height;
            }
            int height = heightAll - titleHeight - headerHeight - 60;
            int count = (int)Math.Floor(Convert.ToDecimal(height) / 75);
            if (height - (count * 75) >= 67)
            {
                count++;
            }
            return count;
        }
        #region 实现IMenuViewHandler
        /// <summary>
        /// These getters expose designer controls to MenuNavigator, which lays out and pages the
        /// menus and steps through them.
        /// </summary>
        public Control GetFirstMenuBar()
        {
            return this.fbFirstBar;
        }

        public Control GetSecondMenuBar()
        {
            return this.fbSecondBar;
        }

        public Control GetMenuContainer()
        {
            return this.pnlFunction;
        }
        #endregion

        public Control GetPnlWork()
        {
            return MainContentArea;
        }

        /// <summary>
        /// The form serves as its own step view handler.
        /// </summary>
        public IStepViewHandler GetStepViewHandler()
        {
            return this;
        }

        public Control GetFirstMenuUpBtn()
        {
            return this.pnlFirstPageUp;
        }

        public Control GetFirstMenuDownBtn()
        {
            return this.pnlFirstPageDown;
        }

        public Control GetStepUpBtn()
        {
            return this.pnlStepUp;
        }

        public Control GetStepDownBtn()
        {
            return this.pnlStepDown;
        }

        private void U4PPSLayoutForm_Load(object sender, EventArgs e)
        {
            // Runs on Load because the window handle must exist for the Win32 calls below.
            ShowSYSMENU(this);
        }
        public static void ShowSYSMENU(Form form)
        {
            // Reads the window style at index -16 and writes it back with WS_SYSMENU added, so the
            // system menu is present before InitSYSMENU edits it.
            int winStyle = GetWindowLong(new HandleRef(form, form.Handle), -16);
            SetWindowLong(new HandleRef(form, form.Handle), -16, winStyle | WS_SYSMENU);
            InitSYSMENU(form);
        }
        /// <summary>
        /// 初始化圆形控制按钮菜单
        /// </summary>
        /// <param name="form">窗体</param>
        public static void InitSYSMENU(Form form)
        {
            // Removes the Move entry from the window's system menu.
            int hMenu = GetSystemMenu(form.Handle.ToInt32(), 0);
            DeleteMenu(hMenu, SC_MOVE, 0);

        }

        /// <summary>
        /// 获取右侧步骤栏
        /// </summary>
        /// <returns>右侧步骤栏</returns>
        public Control GetStepBar()
        {
            return StepFunBar;
        }

        /// <summary>
        /// 往内容显示区放入控件
        /// </summary>
        /// <param name="pageContent">控件</param>
        public void LoadContentPage(Control pageContent)
        {
            // The previous page is disposed first; a null pageContent simply leaves the area
            // empty.
            ClearContentOfContentPage();
            if (pageContent != null)
            {
                // Throws a plain Exception if the area is still not empty after clearing.
                if (MainContentArea.Controls.Count > 0)
                {
                    throw new Exception();
                }
                pageContent.Dock = System.Windows.Forms.DockStyle.Fill;
                MainContentArea.Controls.Add(pageContent);
            }
        }

        public void LoadTempContentPage(Control tempDisplayControl)
        {
            // Earlier pages are only hidden, not disposed, so they keep their state; the next
            // ClearContentOfContentPage disposes them together with the temporary control.
            foreach (Control ctrl in MainContentArea.Controls)
            {
                ctrl.Visible = false;
            }
            tempDisplayControl.Visible = true;
            tempDisplayControl.Dock = System.Windows.Forms.DockStyle.Fill;
            MainContentArea.Controls.Add(tempDisplayControl);
        }

        /// <summary>
        /// 设置步骤栏的显示与隐藏
        /// </summary>
        /// <param name="isVisible">是否显示</param>
        public void SetStepBarVisible(bool isVisible)
        {
            // The step bar and its containing panel, with the paging buttons and detail report
            // button, are shown or hidden together.
            doubleBufferedPanel2.Visible = isVisible;
            StepFunBar.Visible = isVisible;
        }

        /// <summary>
        ///  清空内容显示区的页面内容
        /// </summary>
        public void ClearContentOfContentPage()
        {
            if (MainContentArea.Controls.Count > 0)
            {
                // Iterates over a copy because disposing a control removes it from its parent's
                // Controls collection.
                List<Control> list = new List<Control>(MainContentArea.Controls.Cast<Control>());
                foreach (Control control in list)
                {
                    control.Dispose();
                }
                MainContentArea.Controls.Clear();
            }
        }

        /// <summary>
        /// 设置导航栏标题
        /// </summary>
        /// <param name="level">标题层级</param>
        /// <param name="titleContent">标题内容</param>
        public void SetNavigatorBarTitle(int level, string titleContent)
        {
            // Example: titles [A, B], level 3 "C" appends and shows "A >> B >> C"; then level 2
            // "X" overwrites B, shows "A >> X" and trims C. A level above Count+1 adds nothing and
            // shows every stored title.
            string content = null;

            if (level == (navigatorBarTitles.Count + 1))
            {
                navigatorBarTitles.Add(titleContent);
            }

            int i = 0;
            while (i < navigatorBarTitles.Count())
            {
                //修改当前级别的标题
                if (i == level - 1)
                {
                    navigatorBarTitles[i] = titleContent;
                }
                if (i == 0)
                {
                    content = navigatorBarTitles[i];
                }
                else
                {
                    content = content + " >> " + navigatorBarTitles[i];
                }
                // Stops at the requested level so deeper titles are not shown; i then marks the
                // last kept index.
                if (i == level - 1)
                    break;
                i++;
            }

            // Ampersands are doubled so the label shows them literally instead of as mnemonic
            // markers.
            this.lblText.Text = content.Replace("&", "&&");

            if (navigatorBarTitles.Count - 1 > i)
            {
                //添加了三级目录，返回二级目录，删除三级目录的标题缓存
                navigatorBarTitles.RemoveRange(i + 1, navigatorBarTitles.Count - (i + 1));
            }
        }

        /// <summary>
        /// 得到detail report的功能按钮
        /// </summary>
        public FunctionButton GetDetailReportBtn()
        {
            return this.fbtnDetailReportAndProgram;
        }

        /// <summary>
        /// 设置导航条的显示与隐藏
        /// </summary>
        /// <param name="isVisible">是否显示</param>
        public void SetNavigatorBarVisible(bool isVisible)
        {
            pnlMainTitle.Visible = isVisible;
        }
        //完工检查处理方法
        public void ShowErrorListPage(string orgName, List<CheckErrorStruct> errorList)
        {

        }

        public void Exit()
        {
            this.Close();
        }

        /// <summary>
        ///  监视Windows消息
        /// </summary>
        /// <param name="m">消息</param>
        protected override void WndProc(ref Message m)
        {
            // The default processing runs before the custom handling of each message.
            base.WndProc(ref m);
            // Message 537 is handed to a new USBDetect instance bound to this form.
            if (m.Msg == 537)
            {
                USBDetect udtcnMngr = new USBDetect(this);
                udtcnMngr.DeviceChangeMessage(m);
            }
            if (m.Msg == WM_POWERBROADCAST)
            {
                if (m.WParam.ToInt32() == PBT_APMSUSPEND)
                {
                    ErrorLog.WriteLog("SUSPEND");
                    string commraldafenType = ConfigurationManager.AppSettings["CommraldafenType"];
                    // 判断是否为BO模式
                    if ("1" == commraldafenType)
                    {
                        // Deletes the first device repeatedly, logging its serial number, until
                        // the shared list is empty.
                        while (U3DeviceList.Instance.Devices.Count > 0)
                        {
                            ErrorLog.WriteLog(string.Format("Delete device {0}", U3DeviceList.Instance.Devices[0].DeviceInfo.SerialNO));
                            U3DeviceList.Instance.DeleteUsbDevice(U3DeviceList.Instance.Devices[0]);
                        }
                    }
                    // Returns directly after handling suspend; nothing else follows in this
                    // method, so only the suspend branch is affected.
                    return;
                }
                else if (m.WParam.ToInt32() == PBT_APMRESUMESUSPEND)
                {
                    ErrorLog.WriteLog("RESUME SUSPEND");
                    string commraldafenType = ConfigurationManager.AppSettings["CommraldafenType"];
                    // 判断是否为BO模式
                    if ("1" == commraldafenType)
                    {
                        // On resume in the same mode the device list is rebuilt from scratch.
                        U3DeviceList.Instance.InitializeDevices();
                    }
                }
            }
        }

        private void u3_DeviceChange(object sender, DeviceChangeEventArgs e)
        {
            // Device events can come from another thread; Invoke re-enters this handler
            // synchronously on the UI thread before any label is touched.
            if (this.StatusBar.InvokeRequired)
            {
                this.StatusBar.Invoke(new DeviceChangeHandler(u3_DeviceChange), sender, e);
                return;
            }
            this.lblDeviceCount.Text = U3DeviceList.Instance.Devices.Count.ToString();
            // The detail button is enabled only while at least one device is connected, matching
            // the startup rule in SetStatusBar.
            this.btnDetail.Enabled = U3DeviceList.Instance.Devices.Count > 0;
        }

    }
}
