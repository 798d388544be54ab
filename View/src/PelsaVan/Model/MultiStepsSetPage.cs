/*
 * A step page in a multi-step settings flow, built on the base content page, whose toolbar buttons
 * are switched by the operation code. It adds a help panel with a show/hide button whose state
 * lives in the shared InitSet.Instance.HelpDisplayStatus value, where 0 means shown and any other
 * value means hidden. That value decides the panel's first visibility, and each click or navigator
 * toggle flips it, so the choice carries across pages. Resizing the page keeps the button at the
 * top-right corner, and resizing the main panel picks the help panel width from the window state
 * and whether the second menu is visible.
 */
using System;
using System.Windows.Forms;
using ValnoLia.U4.Controls;
using RenleVik.Properties;
using System.Drawing;
using PelsaVan.Business;

namespace PelsaVan.Model
{
    public partial class MultiStepsSetPage : View.Model.MainContentPage
    {
        private PPSButton m_ShowHideButton = null;

        /// <summary>
        /// Hands the designer's help browser to the base page.
        /// </summary>
        protected override WebBrowser Wbr_Help
        {
            get { return this.wbr_Help; }
        }

        /// <summary>
        /// 获取/设置 多步页面容器
        /// </summary>
        public MultiStepsSetPageContainer PageContainer { get; set; }

        private ToolTip ToolTip1 = new ToolTip();

        public MultiStepsSetPage()
        {
            // Controls must exist before the help button is built, because that code sets
            // pnlHelp.Visible.
            InitializeComponent();
            
            // Any exception while setting up help is swallowed, so the page is still created, only
            // without the toggle.
            try
            {
                if (NeedShowHelp)
                {
                    InitHideShowHelpBtn();
                    // Only this constructor subscribes to the navigator's toggle event, and the
                    // Disposed handler below removes the subscription so the singleton navigator
                    // stops calling into a disposed page.
                    View.Navigator.MenuNavigator.Instance.OnToggleDisplayHelpEvent += new View.Navigator.MenuNavigator.ToggleDisplayHelpHandler(MenuNavigator_OnToggleDisplayHelpEvent);
                    this.Disposed += new EventHandler(DetailSettingPage_Disposed);
                }
            }
            catch { }
        }

        void DetailSettingPage_Disposed(object sender, EventArgs e)
        {
            View.Navigator.MenuNavigator.Instance.OnToggleDisplayHelpEvent -= MenuNavigator_OnToggleDisplayHelpEvent;
            this.ToolTip1.Dispose();
        }

        private void MenuNavigator_OnToggleDisplayHelpEvent()
        {
            // A navigator toggle goes through the same flip as a click on the button.
            this.m_ShowHideButton_Click(null, null);
        }

        /// <summary>
        /// 显示/关闭帮助信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void m_ShowHideButton_Click(object sender, EventArgs e)
        {
            // Flips the shared status, so the next page built by InitHideShowHelpBtn starts in the
            // same state. The arrow text follows it: ">>" while the panel is shown, "<<" while it
            // is hidden.
            if (InitSet.Instance.HelpDisplayStatus == 0)
            {
                this.pnlHelp.Visible = false;
                InitSet.Instance.HelpDisplayStatus = 1;

                this.m_ShowHideButton.Text = "<<";
            }
            else
            {
                this.pnlHelp.Visible = true;
                InitSet.Instance.HelpDisplayStatus = 0;

                this.m_ShowHideButton.Text = ">>";
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        /// <param name="pageContainer"></param>
        public MultiStepsSetPage(MultiStepsSetPageContainer pageContainer)
        {
            InitializeComponent();
            this.PageContainer = pageContainer;
            try
            {
                if (NeedShowHelp)
                {
                    // The container constructor creates the toggle button but does not subscribe
                    // to the navigator event or the Disposed handler.
                    InitHideShowHelpBtn();
                }
            }
            catch { }
        }

        /// <summary>
        /// 显隐 说明区  界面
        /// </summary>
        private void InitHideShowHelpBtn()
        {
            m_ShowHideButton = new PPSButton();
            this.m_ShowHideButton.Name = "m_ShowHideButton";
            this.m_ShowHideButton.Size = new Size(40, 20);
            this.m_ShowHideButton.Cursor = Cursors.Hand;

            // Reads the shared status only once, here, to set the first arrow text, tooltip and
            // panel visibility.
            if (InitSet.Instance.HelpDisplayStatus == 0)
            {
                this.m_ShowHideButton.Text = ">>";
                ToolTip1.SetToolTip(m_ShowHideButton, "Hide Help");
                this.pnlHelp.Visible = true;
            }
            else
            {
                this.m_ShowHideButton.Text = "<<";
                ToolTip1.SetToolTip(m_ShowHideButton, "Show Help");
                this.pnlHelp.Visible = false;
            }

            this.m_ShowHideButton.Click += new EventHandler(m_ShowHideButton_Click);
            this.Controls.Add(m_ShowHideButton);
            // Brought to front so the button stays above the docked panels it is drawn over.
            this.m_ShowHideButton.BringToFront();
        }

        /// <summary>
        /// 设置下一步按钮或回设置完成按钮的文本
        /// </summary>
        /// <param name="text"></param>
        public void SetNextButtonText(string text)
        {
            this.btnNext.Text = text;
        }

        /// <summary>
        /// 多步设置页面进入时是否存在
        /// </summary>
        /// <returns></returns>
        public bool IfCanExistWhenSetPara(OpCode opcode)
        {
            // Add and Update ask one leave-confirmation question and ReSetPara asks another. OK
            // gives true and any other answer gives false.
            if (opcode == OpCode.Add || opcode == OpCode.Update)
            {
                if (PPSMessageBox.Question(LKeyU4.P_68_QueryQuitWhenNotCompleteSetPara) == DialogResult.OK)
                {
                    return true;
                }
                else
                {
                    return false;
                } 
            }
            else if (opcode == OpCode.ReSetPara)
            {
                if (PPSMessageBox.Question(LKeyU4.P_5_QueryQuit) == DialogResult.OK)
                {
                    return true;
                }
                else
                {
                    return false;
                } 
            }

            // Any other operation code allows leaving without asking.
            return true;
        }

        public void SetBtnVisable(OpCode opcode)
        {
            switch (opcode)
            {
                // Every wizard-style operation shows Back, Next and Cancel. Operation codes not
                // listed here leave visibility as it was.
                case OpCode.Add:
                case OpCode.AddThenUpdate:
                case OpCode.Update:
                case OpCode.Copy:
                    this.btnBack.Visible = true;
                    this.btnNext.Visible = true;
                    this.btnCancel.Visible = true;
                    this.btnBackDetail.Visible = false;
                    this.btnSaveParam.Visible = false;
                    break;
                case OpCode.ReSetPara:
                    this.btnBack.Visible = false;
                    this.btnNext.Visible = false;
                    this.btnCancel.Visible = false;
                    this.btnBackDetail.Visible = true;
                    this.btnSaveParam.Visible = true;
                    // For ReSetPara, Back-to-detail and Save take the toolbar positions of the
                    // hidden Back and Next buttons.
                    this.btnBackDetail.Location = new Point(this.btnBack.Location.X, this.btnBack.Location.Y);
                    this.btnSaveParam.Location = new Point(this.btnNext.Location.X, this.btnNext.Location.Y);

                    break;
 
            }
        }

        private void pnlMain_Resize(object sender, EventArgs e)
        {
            Form form = this.FindForm();
            // A page not yet placed on a form keeps its current help width.
            if (form != null)
            {
                bool multiMenuExisted = View.Navigator.MenuNavigator.Instance.SecondMenuVisible;
                if (form.WindowState == FormWindowState.Maximized)
                {
                    // A maximized panel wider than 994 gives the help panel everything past 634
                    // pixels; for example, a width of 1200 gives 566. Other cases use a fixed 220
                    // with the second menu shown, or 360 without it.
                    if (this.pnlMain.Width > 994)
                    {
                        this.pnlHelp.Size = new Size(this.pnlMain.Width - 634, pnlHelp.Size.Height);
                    }
                    else if (multiMenuExisted)
                    {
                        this.pnlHelp.Size = new Size(220, pnlHelp.Size.Height);
                    }
                    else
                    {
                        this.pnlHelp.Size = new Size(360, pnlHelp.Size.Height);
                    }
                }
                else
                {
                    if (multiMenuExisted)
                    {
                        this.pnlHelp.Size = new Size(220, pnlHelp.Size.Height);
                    }
                    else
                    {
                        this.pnlHelp.Size = new Size(360, pnlHelp.Size.Height);
                    }
                }
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            
        }

        private void MultiStepsSetPage_Resize(object sender, EventArgs e)
        {
            if (this.m_ShowHideButton != null)
            {
                // The 40-pixel button sits 6 pixels from the right edge at y 7; for example, a
                // page width of 1000 places it at x 954.
                this.m_ShowHideButton.Location = new Point(this.Size.Width - 46, 7);
            }
        }
    }
}
