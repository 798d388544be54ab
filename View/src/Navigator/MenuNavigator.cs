/*
 * Drives the main window's two-level menu and the navigation it triggers, as one shared instance
 * that reaches every control through an IMenuViewHandler. LoadFirstMenuItems must run first: it
 * stores the view handler, hooks the status events of each first-level button and shows page one.
 * Activating a first-level button loads and pages its second-level items, and activating an item
 * at either level passes its command name to ParseCommand, which toggles the navigator, step and
 * second-menu bars and loads a content page. Before-change handlers can cancel an activation,
 * depending on the open page's EnableExist result or on a pending second-level command. Setting
 * and profile flows hand control to a StepNavigator, which is closed and replaced on each new flow
 * and redrawn when the form is maximized or restored.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ValnoLia.U4.Controls;
using View.Model;
using PelsaVan.FilePath;
using PelsaVan;
using PelsaVan.Config;

namespace View.Navigator
{
    public class MenuNavigator
    {
        /// <summary>
        /// Signature of the OnToggleDisplayHelpEvent subscribers; ToggleDisplayHelp raises it with
        /// no arguments.
        /// </summary>
        public delegate void ToggleDisplayHelpHandler();

        /// <summary>
        /// Private so that Instance is the only way to obtain the navigator.
        /// </summary>
        private MenuNavigator() { }

        private static MenuNavigator _instance = null;
        /// <summary>
        /// Depth passed to each new StepNavigator: set to 1 on a first-level activation and 2 on a
        /// second-level one, fixed at 3 by GotoBeginCreateProfile, and increased by one in
        /// BeginEditSetting.
        /// </summary>
        private int m_NavigatorLevel = 0;
        private StepNavigator m_StepNavigator;

        public static MenuNavigator Instance
        {
            get
            {
                if (_instance == null)
                {
                    // Created lazily on first access; every later call returns the same object, so
                    // all menu state below is shared by all callers.
                    _instance = new MenuNavigator();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Command name of the one second-level item allowed to leave Normal state while the
        /// CommandMa first-level item is active; SecondMenuBtn_BeforeButtonStatusChanged cancels
        /// every other one.
        /// </summary>
        private string CurrentNeedActiveSecondMenuCommandName { get; set; }

        public event ToggleDisplayHelpHandler OnToggleDisplayHelpEvent;

        /// <summary>
        /// 每页显示第一级菜单的项数
        ///（1）防止切换界面因为高度不足出现滚动条；（2）向上和向下按钮有用。
        /// </summary>
        private int FMenuSupportItemCount;
        /// <summary>
        /// One-based page of the first-level menu; it stays 0 until the property below is first
        /// assigned, and ResetFirstMenu treats 0 as never shown.
        /// </summary>
        private int fMenuCurrentPageIndex;

        private int FMenuCurrentPageIndex
        {
            get { return fMenuCurrentPageIndex; }
            set
            {
                // Out-of-range values are ignored without redrawing: anything below 1 or above the
                // page count. Example: 10 items at 8 per page give Ceiling(10/8) = 2 pages, so 3
                // is dropped. FMenuSupportItemCount must be set before assigning, since it is the
                // divisor.
                if (value <= 0) return;
                if (value > Math.Ceiling((decimal)this.FirstMenuItems.Count / (decimal)this.FMenuSupportItemCount)) return;
                // Page 1 gets the Up2 image on the up button, and the down button shows Down only
                // when there are more items than fit on one page, else Down2. On later pages the
                // up button shows Up, and the down button shows Down2 on the last page. For 10
                // items at 8 per page, page 2 is last, so it shows Up and Down2.
                if (value == 1)
                {
                    FirstMenuUpButton.BackgroundImage = View.Properties.Resources.Up2;
                    if (FirstMenuItems.Count() > FMenuSupportItemCount)
                    {
                        FirstMenuDownButton.BackgroundImage = View.Properties.Resources.Down;
                    }
                    else
                    {
                        FirstMenuDownButton.BackgroundImage = View.Properties.Resources.Down2;
                    }
                }
                else
                {
                    FirstMenuUpButton.BackgroundImage = View.Properties.Resources.Up;
                    if (value == Math.Ceiling((decimal)this.FirstMenuItems.Count / (decimal)this.FMenuSupportItemCount))
                    {
                        FirstMenuDownButton.BackgroundImage = View.Properties.Resources.Down2;
                    }
                    else
                    {
                        FirstMenuDownButton.BackgroundImage = View.Properties.Resources.Down;
                    }
                }
                // Buttons are stacked from y = 3, each placed 5 pixels below the bottom of the
                // previous one.
                int y = 3;
                this.fMenuCurrentPageIndex = value;
                // The container is emptied and refilled on every accepted assignment, so
                // reassigning the current page redraws it.
                FirstMenuContainer.Controls.Clear();
                // Index of the page's first item; page 2 at 8 per page starts at item 8 and, with
                // 10 items, shows items 8 and 9 before the bounds check returns.
                int i = (this.fMenuCurrentPageIndex - 1) * this.FMenuSupportItemCount;
                int min = 0;
                while (min < FMenuSupportItemCount)
                {
                    if (i >= FirstMenuItems.Count) return;
                    FunctionButton btn = FirstMenuItems[i].Button;
                    btn.Location = new System.Drawing.Point() { X = 0, Y = y };
                    FirstMenuContainer.Controls.Add(btn);
                    y += btn.Size.Height + 5;
                    min++;
                    i++;
                }
            }
        }
        /// <summary>
        /// 每页显示第二级菜单的项数
        ///（1）防止切换界面因为高度不足出现滚动条；（2）向上和向下按钮有用。
        /// </summary>
        private int SMenuSupportItemCount;
        private int sMenuCurrentPageIndex;
        private int SMenuCurrentPageIndex
        {
            get { return sMenuCurrentPageIndex; }
            set
            {
                // Same range rule and layout as the first-level setter, without any up or down
                // images; with an empty list the page count is 0, so page 1 is rejected and the
                // container is left as it was.
                if (value <= 0) return;
                if (value > Math.Ceiling((decimal)this.SecondMenuItems.Count / (decimal)this.SMenuSupportItemCount)) return;
                int y = 3;
                this.sMenuCurrentPageIndex = value;
                SecondMenuContainer.Controls.Clear();
                int i = (this.sMenuCurrentPageIndex - 1) * this.SMenuSupportItemCount;
                int min = 0;
                while (min < SMenuSupportItemCount)
                {
                    if (i >= SecondMenuItems.Count) return;
                    FunctionButton btn = SecondMenuItems[i].Button;
                    btn.Location = new System.Drawing.Point() { X = 0, Y = y };
                    SecondMenuContainer.Controls.Add(btn);
                    y += btn.Size.Height + 5;
                    min++;
                    i++;
                }
            }
        }

        /// <summary>
        /// Like the other control accessors below, this fetches the control from ViewHandler on
        /// every access and yields null while no view handler has been set.
        /// </summary>
        private Control MenuContainer
        {
            get
            {
                if (ViewHandler != null)
                {
                    return this.ViewHandler.GetMenuContainer();
                }
                return null;
            }
        }
        private Control FirstMenuContainer
        {
            get
            {
                if (ViewHandler != null)
                {
                    return this.ViewHandler.GetFirstMenuBar();
                }
                return null;
            }
        }
        private Control SecondMenuContainer
        {
            get
            {
                if (ViewHandler != null)
                {
                    return this.ViewHandler.GetSecondMenuBar();
                }
                return null;
            }
        }
        private Control FirstMenuUpButton
        {
            get
            {
                if (ViewHandler != null)
                {
                    return this.ViewHandler.GetFirstMenuUpBtn();
                }
                return null;
            }
        }
        private Control FirstMenuDownButton
        {
            get
            {
                if (ViewHandler != null)
                {
                    return this.ViewHandler.GetFirstMenuDownBtn();
                }
                return null;
            }
        }

        private Control MainFormPnlWork
        {
            get
            {
                if (ViewHandler != null)
                {
                    return this.ViewHandler.GetPnlWork();
                }
                return null;
            }
        }

        /// <summary>
        /// 是否显示子菜单界面
        /// </summary>
        public bool SecondMenuVisible
        {
            get
            {
                // The menu container is 140 wide only after SetSecondBarVisible(false), so any
                // other width means the second level is showing.
                if (MenuContainer.Size.Width == 140)
                {
                    return false;
                }
                else
                {
                    return true;
                }
            }
        }

        /// <summary>
        /// Assigned by LoadFirstMenuItems; every control accessor and handler here reads through
        /// it.
        /// </summary>
        public IMenuViewHandler ViewHandler;

        /// <summary>
        /// 显示一级菜单
        /// </summary>
        /// <param name="viewHandler"></param>
        /// <param name="loginUserType"></param>
        public void LoadFirstMenuItems(IMenuViewHandler viewHandler, UserType loginUserType)
        {
            // The view handler is stored first because SetSecondBarVisible and MainFormPnlWork
            // read their controls through it.
            this.ViewHandler = viewHandler;
            this.SetSecondBarVisible(false);
            this.ViewHandler.SetStepBarVisible(false);
            List<MenuItem> itemList = MenuDataProvider.GetFirstMenuItems(loginUserType, MainFormPnlWork);
            foreach (MenuItem item in itemList)
            {
                // Removing before adding keeps a single subscription per handler when the same
                // buttons come back from a later call.
                item.Button.BeforeButtonStatusChanged -= new System.ComponentModel.CancelEventHandler(FirstMenuBtn_BeforeButtonStatusChanged);
                item.Button.BeforeButtonStatusChanged += new System.ComponentModel.CancelEventHandler(FirstMenuBtn_BeforeButtonStatusChanged);
                item.Button.ButtonStatusChanged -= new EventHandler(FirstMenuBtn_ButtonStatusChanged);
                item.Button.ButtonStatusChanged += new EventHandler(FirstMenuBtn_ButtonStatusChanged);
            }
            // The per-page count must be set before FirstMenuItems and the page index, because the
            // page setter divides the item count by it.
            this.FMenuSupportItemCount = 8;
            this.FirstMenuItems = itemList;
            this.FMenuCurrentPageIndex = 1;

            //显示欢迎界面
            ViewHandler.LoadContentPage(PageFactory.CreateWelcomePage());

            // Same remove-then-add pattern, so repeated loads do not redraw the step bar several
            // times per resize.
            ViewHandler.OnChangedFormMaxOrRestore -= new ChangedFormMaxOrNormal(OnChangeFormMaxOrRestore);
            ViewHandler.OnChangedFormMaxOrRestore += new ChangedFormMaxOrNormal(OnChangeFormMaxOrRestore);
        }

        /// <summary>
        /// 改变大小时重绘步骤栏
        /// </summary>
        void OnChangeFormMaxOrRestore()
        {
            // Only a running step flow has a step bar to redraw.
            if (m_StepNavigator != null)
            {
                m_StepNavigator.RefreshStepBarByResize();
            }
        }

        /// <summary>
        /// 顶层的待机界面
        /// </summary>
        public void LoadStandby()
        {
            // Returns to the welcome page with the navigator and second menu hidden, and puts any
            // active first-level button back to Normal so no first-level item stays marked as
            // selected.
            SetSecondBarVisible(false);
            this.ViewHandler.SetNavigatorBarVisible(false);
            this.ViewHandler.LoadContentPage(PageFactory.CreateWelcomePage());
            foreach (var menuItem in FirstMenuItems)
            {
                FunctionButton fbn = menuItem.Button;
                if (fbn != null && fbn.ButtonStatus == ButtonStatus.Actived)
                {
                    //如果bn1为Active需要修改成Normal
                    fbn.ButtonStatus = ButtonStatus.Normal;
                }
            }
        }

        /// <summary>
        /// Decides whether a first-level button may leave Normal state; the check runs only while
        /// the work panel holds controls.
        /// </summary>
        void FirstMenuBtn_BeforeButtonStatusChanged(object sender, System.ComponentModel.CancelEventArgs e)
        {
            FunctionButton fbn = sender as FunctionButton;
            if (fbn == null) return;
            if (fbn.ButtonStatus == ButtonStatus.Normal)
            {
                if (MainFormPnlWork.Controls.Count > 0)
                {
                    // Each BasePage in the work panel overwrites the flag, so the last one found
                    // decides: EnableExist returning false cancels the change and true lets it
                    // through. With no BasePage present the change is never cancelled.
                    bool enableOrNot = false;
                    foreach (Control ctl in MainFormPnlWork.Controls)
                    {
                        IPageState page = ctl as BasePage;
                        if (page != null)
                        {
                            if (page.EnableExist())
                            {
                                enableOrNot = false;
                            }
                            else
                            {
                                enableOrNot = true;
                            }
                        }
                    }
                    e.Cancel = enableOrNot;
                }
            }
        }

        /// <summary>
        /// Acts only on activation: it records level 1, titles the navigator, loads any child items
        /// and then runs the item's command.
        /// </summary>
        void FirstMenuBtn_ButtonStatusChanged(object sender, EventArgs e)
        {
            FunctionButton fbn = sender as FunctionButton;
            if (fbn.ButtonStatus == ButtonStatus.Actived)
            {
                m_NavigatorLevel = 1;
                MenuItem item = FirstMenuItems.Find(delegate(MenuItem m) { return m.Button == fbn; });
                if (item != null)
                {
                    // Set before the child items are loaded and the first one activated below, so
                    // the second-level gate already applies to that activation and admits only
                    // CommandM1.
                    if (item.CommandName == "CommandMa")
                    {
                        CurrentNeedActiveSecondMenuCommandName = "CommandM1";
                    }

                    ViewHandler.SetNavigatorBarTitle(1, item.MenuDesc);
                    //如果存在，则载入并显示子菜单
                    List<MenuItem> listSecondMenu = MenuDataProvider.GetSecondMenuItems(item.ID);
                    if (listSecondMenu.Count > 0)
                    {
                        LoadSecondMenuItems(listSecondMenu);
                        SetSecondBarVisible(true);

                        // For these two commands the first child is activated automatically, which
                        // goes through the second-level handlers for it.
                        if (item.CommandName == "CommandB" ||
                            item.CommandName == "CommandMa")
                        {
                            listSecondMenu[0].Button.ButtonStatus = ButtonStatus.Actived;
                        }
                    }
                    else
                    {
                        SetSecondBarVisible(false);
                    }

                    // Runs last, after the second menu has been loaded and shown, so the bar
                    // visibility chosen for this command is what remains; for CommandB it hides
                    // the second menu again and loads the test send page.
                    ParseCommand(item.CommandName);
                }
            }
        }

        /// <summary>
        /// Replaces the second-level list: handlers are detached from the previous buttons so they
        /// stop reacting, attached once to the new ones, and page 1 is shown at 5 items per page.
        /// </summary>
        public void LoadSecondMenuItems(List<MenuItem> list)
        {
            if (this.SecondMenuItems != null)
            {
                for (var ii = 0; ii < SecondMenuItems.Count; ii++)
                {
                    this.SecondMenuItems[ii].Button.BeforeButtonStatusChanged -= new System.ComponentModel.CancelEventHandler(SecondMenuBtn_BeforeButtonStatusChanged);
                    this.SecondMenuItems[ii].Button.ButtonStatusChanged -= new EventHandler(SecondMenuBtn_ButtonStatusChanged);
                }
            }
            foreach (var item in list)
            {
                item.Button.BeforeButtonStatusChanged -= new System.ComponentModel.CancelEventHandler(SecondMenuBtn_BeforeButtonStatusChanged);
                item.Button.BeforeButtonStatusChanged += new System.ComponentModel.CancelEventHandler(SecondMenuBtn_BeforeButtonStatusChanged);

                item.Button.ButtonStatusChanged -= new EventHandler(SecondMenuBtn_ButtonStatusChanged);
                item.Button.ButtonStatusChanged += new EventHandler(SecondMenuBtn_ButtonStatusChanged);
            }
            this.SecondMenuItems = list;
            // Set before the page index for the same divisor reason as the first-level menu.
            this.SMenuSupportItemCount = 5;
            this.SMenuCurrentPageIndex = 1;
        }

        /// <summary>
        /// Gates second-level activation only while the active first-level item is CommandMa and a
        /// pending command name is set: the pending item passes, every other item in the list is
        /// cancelled, and in all other cases the event is left unchanged.
        /// </summary>
        void SecondMenuBtn_BeforeButtonStatusChanged(object sender, System.ComponentModel.CancelEventArgs e)
        {
            var item = this.FirstMenuItems.Find(m => m.Button.ButtonStatus == ButtonStatus.Actived);
            FunctionButton fbn = (FunctionButton)sender;
            if (item != null)
            {
                if (fbn.ButtonStatus == ButtonStatus.Normal  //单击时为Actived，不满足条件
                    && item.CommandName == "CommandMa"
                    && !String.IsNullOrEmpty(this.CurrentNeedActiveSecondMenuCommandName))
                {
                    var sitem = this.SecondMenuItems.Find(semm => semm.Button == fbn);
                    if (sitem != null)
                    {
                        // Example: after GotoMFCheckView sets CommandM2, the CommandM2 button goes
                        // through while a click on CommandM1 is cancelled.
                        if (this.CurrentNeedActiveSecondMenuCommandName == sitem.CommandName)
                        {
                            e.Cancel = false;
                            return;
                        }
                        else
                        {
                            e.Cancel = true;
                            return;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Mirrors the first-level handler for the second level: on activation it records level 2,
        /// sets the level-2 navigator title and runs the item's command, without loading further
        /// menus.
        /// </summary>
        void SecondMenuBtn_ButtonStatusChanged(object sender, EventArgs e)
        {
            FunctionButton fbn = sender as FunctionButton;
            if (fbn.ButtonStatus == ButtonStatus.Actived)
            {
                this.m_NavigatorLevel = 2;
                MenuItem item = SecondMenuItems.Find(delegate(MenuItem m) { return m.Button == fbn; });
                if (item != null)
                {
                    ViewHandler.SetNavigatorBarTitle(2, item.MenuDesc);
                    ParseCommand(item.CommandName);
                }
            }
        }

        /// <summary>
        /// 根据一级或二级菜单各个项的CommandName字段，进行界面操作
        /// </summary>
        /// <param name="commandName"></param>
        public void ParseCommand(string commandName)
        {
            // These defaults apply to every command, including CommandA and names with no case
            // here, such as the second-level CommandM ones; the cases below only override them.
            this.ViewHandler.SetStepBarVisible(false);
            this.ViewHandler.SetNavigatorBarVisible(true);
            this.ViewHandler.SecondMenuNeedReArrangeWhenFormResize = false;
            switch (commandName)
            {
                case "CommandA":
                    {
                        break;
                    }
                case "CommandB":  //链接测试
                    {
                        // Full-page commands hide the navigator, second menu and step bar before
                        // loading their page; CommandD hides them and loads nothing.
                        ViewHandler.SetNavigatorBarVisible(false);
                        SetSecondBarVisible(false);
                        ViewHandler.SetStepBarVisible(false);

                        ViewHandler.LoadContentPage(PageFactory.CreateTestSendPage());
                        break;
                    }
                case "CommandC":  //参数设置
                    {
                        ViewHandler.SetNavigatorBarVisible(false);
                        SetSecondBarVisible(false);
                        ViewHandler.SetStepBarVisible(false);

                        ViewHandler.LoadContentPage(PageFactory.CreateSettingPage());
                        break;
                    }
                case "CommandD":
                    {
                        ViewHandler.SetNavigatorBarVisible(false);
                        SetSecondBarVisible(false);
                        ViewHandler.SetStepBarVisible(false);
                        break;
                    }
                case "CommandE":  //退出
                    {
                        // Standby first restores the welcome page and resets the first-level
                        // buttons, then the view handler is asked to exit.
                        LoadStandby();
                        ViewHandler.Exit();
                        break;
                    }
            }
        }

        /// <summary>
        /// Counts how many 75-pixel slots fit in the first-level bar, adding one more when the
        /// remainder is at least 67. Example: height 670 gives Floor(670/75) = 8 with 70 left, so
        /// 9; height 660 leaves 60 and stays at 8.
        /// </summary>
        private int GetFirstMenuSupportItemCount()
        {
            int height = this.ViewHandler.GetFirstMenuBar().Height;
            int count = (int)(Math.Floor(Convert.ToDecimal(height) / (new Decimal(75))));
            if (height - count * 75 >= 67)
            {
                count = count + 1;
            }
            return count;
        }

        private int GetSecondMenuSupportItemCount()
        {
            return 4;
        }
        /// <summary>
        /// Height of the primary screen outside its working area, counted only when the working
        /// area spans the full screen width, as with a taskbar at the top (Y &gt; 0) or bottom (Y =
        /// 0); both branches compute the same difference. Example: bounds 1080 high with a working
        /// area 1040 high gives 40. A narrower working area or a negative Y returns 0.
        /// </summary>
        public int getCurTaskbarHeight()
        {
            int height = 0;
            //必须使用主显示器的边界。  如果是四个显示器分辨率之和都等于整个桌面分辨率
            System.Drawing.Rectangle recScn = Screen.PrimaryScreen.Bounds;

            if(recScn.Width == Screen.PrimaryScreen.WorkingArea.Width
             && Screen.PrimaryScreen.WorkingArea.Y == 0)
            {
                height = Screen.PrimaryScreen.Bounds.Height
                      - Screen.PrimaryScreen.WorkingArea.Height;
            }
            else if (recScn.Width == Screen.PrimaryScreen.WorkingArea.Width
             && Screen.PrimaryScreen.WorkingArea.Y > 0)
            {
                height = Screen.PrimaryScreen.Bounds.Height
                      - Screen.PrimaryScreen.WorkingArea.Height;
            }
            return height;
        }
        /// <summary>
        /// Redraws the first-level menu for the bar's current height; returns at once when there
        /// are no items.
        /// </summary>
        private void ResetFirstMenu()
        {
            if (FirstMenuItems == null || FirstMenuItems.Count == 0) return;
            // 0 means the page was never set, so page 1 is shown with the existing per-page count.
            if (FMenuCurrentPageIndex == 0)
            {
                FMenuCurrentPageIndex = 1;
            }
            else
            {
                this.FMenuSupportItemCount = GetFirstMenuSupportItemCount();//重新计算每页允许多少个

                // The page holding the first active item is shown. Example: 8 per page and the
                // active item at index 9 give position 10 and page Ceiling(10/8) = 2; with no
                // active item, page 1.
                int pageIndex = 1;
                bool found = false;
                int position = -1;
                for (int i = 0; i < FirstMenuItems.Count; i++)
                {
                    if (FirstMenuItems[i].Button.ButtonStatus == ButtonStatus.Actived)
                    {
                        found = true;
                        position = i + 1;
                        break;
                    }
                }
                if (found)
                {
                    pageIndex = (int)(Math.Ceiling((decimal)position / (decimal)FMenuSupportItemCount));
                    FMenuCurrentPageIndex = pageIndex;
                }
                else
                {
                    FMenuCurrentPageIndex = 1;
                }
            }
        }

        private void ResetSecondMenu()
        {
        }


        /// <summary>
        /// Current first-level items in display order; the handlers, ExistSetting and GotoEntry
        /// look items up here by button or command name.
        /// </summary>
        private List<MenuItem> FirstMenuItems;
        /// <summary>
        /// Current second-level items, replaced by LoadSecondMenuItems and null until it first
        /// runs.
        /// </summary>
        private List<MenuItem> SecondMenuItems;
        /// <summary>
        /// 设置 导航条 + 菜单栏 + 二级菜单 + 工作区域 的状态显示
        /// </summary>
        /// <param name="isVisible"></param>
        public void SetSecondBarVisible(bool isVisible)
        {
            // Width 280 shows both menu columns and 140 only the first; SecondMenuVisible reads
            // the 140 back, so the two widths must stay in step.
            if (isVisible)
            {
                MenuContainer.Size = new System.Drawing.Size(280, 200);
                this.SecondMenuContainer.Visible = true;
            }
            else
            {
                MenuContainer.Size = new System.Drawing.Size(140, 200);
                this.SecondMenuContainer.Visible = false;
            }
        }

        /// <summary>
        /// Removes from the given list each button whose Name appears in GetDisableMenuNameList,
        /// editing the list in place and skipping names with no match; outside FCT mode the list is
        /// untouched.
        /// </summary>
        public virtual void CustomFirstMenuByUserType(ref List<FunctionButton> firstMenuBtnList)
        {
            if (firstMenuBtnList == null || firstMenuBtnList.Count == 0) return;
            //如果出厂模式下，去掉相对应大类的菜单。
            if (InitSet.Instance.CurrentRadioType == RadioType.FCT)
            {
                var disabledMenuNameList = GetDisableMenuNameList();

                foreach (var menuBtnName in disabledMenuNameList)
                {
                    FunctionButton menuItem = firstMenuBtnList.Find(m => m.Name == menuBtnName);
                    if(menuItem != null)
                    {
                        firstMenuBtnList.Remove(menuItem);
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty list unless the radio type is FCT and the login user type is Factory;
        /// the inequality checks are all implied by that final equality, so only Factory users get
        /// the two setting buttons listed.
        /// </summary>
        public static List<string> GetDisableMenuNameList()
        {
            List<string> namelist = new List<string>();
            //如果出厂模式下，去掉相对应大类的菜单。
            if (InitSet.Instance.CurrentRadioType == RadioType.FCT)
            {
                if (InitSet.Instance.LoginUserType != UserType.Administrator && 
                    InitSet.Instance.LoginUserType != UserType.BusinessAdmin && 
                    InitSet.Instance.LoginUserType != UserType.Operator &&
                    InitSet.Instance.LoginUserType != UserType.AudioOperator &&
                    InitSet.Instance.LoginUserType == UserType.Factory)
                {
                    namelist.Add("fbnMFSetting");
                    namelist.Add("fbnBusinessSetting");
                }
            }
            return namelist;
        }

        /// <summary>
        /// For an active first-level item whose command is CommandC, CommandD or CommandE, goes
        /// through GotoEntry so the button is set to Normal and then Actived again, repeating its
        /// activation; other items are left as they are.
        /// </summary>
        public void ExistSetting()
        {
            foreach (MenuItem item in FirstMenuItems)
            {
                if (item.Button.ButtonStatus == ButtonStatus.Actived)
                {
                    if (item.CommandName.Equals("CommandC"))
                    {
                        GotoEntry("C");
                    }
                    else if (item.CommandName.Equals("CommandD"))
                    {
                        GotoEntry("D");
                    }
                    else if (item.CommandName.Equals("CommandE"))
                    {
                        GotoEntry("E");
                    }
                }
            }
        }
        /// <summary>
        /// Starts the organization step flow for the given database file: stores the path, clears
        /// the selected model number, builds the organization business object, then replaces any
        /// running StepNavigator with a new one one level deeper than before.
        /// </summary>
        public void BeginEditSetting(string dbFileFullPath)
        {
            PathsManagement.DbFileFullPath = dbFileFullPath;
            InitSet.Instance.SelectedModelNumber = "";
            new PelsaVan.Business.OrgBusiness.OrganizationBiz();

            InitSet.Instance.SelectedModelNumber = "";
            List<StepBarItem> listSteps = StepBarDataProvider.GetOrganizationAllSteps();
            m_NavigatorLevel++;
            if (m_StepNavigator != null)
            {
                // The previous flow is closed before the field is overwritten, so only one step
                // navigator is live at a time.
                m_StepNavigator.Close();
            }
            m_StepNavigator = new StepNavigator(ViewHandler.GetStepViewHandler(), listSteps, MainFormPnlWork, m_NavigatorLevel);
            m_StepNavigator.ShowStepBar();
            m_StepNavigator.SelectFirstStep();
            // Set after the step bar is shown; the next ParseCommand call resets it to false.
            ViewHandler.SecondMenuNeedReArrangeWhenFormResize = true;
        }
        /// <summary>
        /// Does nothing when no step flow has been started.
        /// </summary>
        public void GotoNextStep()
        {
            if (m_StepNavigator != null)
            {
                m_StepNavigator.GotoNextStep();
            }
        }
        /// <summary>
        /// Clears the content page, sets every active first-level button back to Normal, then
        /// activates the item whose command is Command followed by the given letter (B, C, D, E or
        /// G); any other letter leaves no first-level item active.
        /// </summary>
        public void GotoEntry(string entryName)
        {
            this.ViewHandler.ClearContentOfContentPage();
            foreach (MenuItem item in FirstMenuItems)
            {
                // Deactivating first makes the later activation a change from Normal, even when
                // the same entry is chosen again.
                if (item.Button.ButtonStatus == ButtonStatus.Actived)
                {
                    item.Button.ButtonStatus = ButtonStatus.Normal;
                }
            }
            switch (entryName)
            {
                case "B":  //链接测试
                    {
                        MenuItem menuLinkTest = FirstMenuItems.Find(m => m.CommandName == "CommandB");
                        menuLinkTest.Button.ButtonStatus = ButtonStatus.Actived;
                        break;
                    }
                case "C":  //参数设置
                    {
                        MenuItem menuSetting = FirstMenuItems.Find(m => m.CommandName == "CommandC");
                        menuSetting.Button.ButtonStatus = ButtonStatus.Actived;
                        break;
                    }
                case "D":
                    {
                        MenuItem menuItemD = FirstMenuItems.Find(m => m.CommandName == "CommandD");
                        menuItemD.Button.ButtonStatus = ButtonStatus.Actived;
                        break;
                    }
                case "E":
                    {
                        MenuItem menuItemE = FirstMenuItems.Find(m => m.CommandName == "CommandE");
                        menuItemE.Button.ButtonStatus = ButtonStatus.Actived;
                        break;
                    }
                case "G":
                    {
                        MenuItem menuItemG = FirstMenuItems.Find(m => m.CommandName == "CommandG");
                        menuItemG.Button.ButtonStatus = ButtonStatus.Actived;
                        break;
                    }
            }
        }

        /// <summary>
        /// Each of these three sets the pending second-level command and then activates that item,
        /// so SecondMenuBtn_BeforeButtonStatusChanged lets it through while CommandMa is the active
        /// first-level item; GotoMFImportView, for example, admits CommandM1.
        /// </summary>
        public void GotoMFCheckView()
        {
            CurrentNeedActiveSecondMenuCommandName = "CommandM2";
            ActiveSecondMenuButton(CurrentNeedActiveSecondMenuCommandName);
        }
        public void GotoMFImportView()
        {
            CurrentNeedActiveSecondMenuCommandName = "CommandM1";
            ActiveSecondMenuButton(CurrentNeedActiveSecondMenuCommandName);
        }
        public void GotoMFProgrammming()
        {
            CurrentNeedActiveSecondMenuCommandName = "CommandM3";
            ActiveSecondMenuButton(CurrentNeedActiveSecondMenuCommandName);
        }

        private void ActiveSecondMenuButton(string commandName)
        {
            // Looks only in the current second-level list; an unknown command name changes
            // nothing.
            MenuItem item = SecondMenuItems.Find(m => m.CommandName == commandName);
            if (item != null)
            {
                item.Button.ButtonStatus = ButtonStatus.Actived;
            }
        }

        /// <summary>
        /// 转换到组织开始创建类型界面
        /// </summary>
        public void GotoBeginCreateProfile()
        {
            // Shows the navigator, clears the content page and starts a new organization step flow
            // at level 3, closing any running one first; unlike BeginEditSetting it leaves the
            // database path and model number alone.
            this.ViewHandler.SetNavigatorBarVisible(true);
            this.ViewHandler.ClearContentOfContentPage();
            List<StepBarItem> listSteps = StepBarDataProvider.GetOrganizationAllSteps();
            m_NavigatorLevel = 3;
            if (m_StepNavigator != null)
            {
                m_StepNavigator.Close();
            }
            m_StepNavigator = new StepNavigator(ViewHandler.GetStepViewHandler(), listSteps, MainFormPnlWork, m_NavigatorLevel);
            m_StepNavigator.ShowStepBar();
            m_StepNavigator.SelectFirstStep();
            ViewHandler.SecondMenuNeedReArrangeWhenFormResize = true;
        }

        /// <summary>
        /// 关闭快捷提示窗口
        /// </summary>
        /// <param name="titlePanel"></param>
        public void HideHelpArea(TitlePanel titlePanel)
        {
            // HelpDisplayStatus 1 records the help area as hidden, while ShowHelpArea stores 0 for
            // shown; the setting is saved before the panel visibility changes.
            InitSet.Instance.HelpDisplayStatus = 1;

            titlePanel.Visible = false;
        }


        /// <summary>
        /// 打开快捷提示窗口
        /// </summary>
        /// <param name="titlePanel"></param>
        public void ShowHelpArea(TitlePanel titlePanel)
        {
            InitSet.Instance.HelpDisplayStatus = 0;
            titlePanel.Visible = true;
            
        }

        public void ToggleDisplayHelp()
        {
            // Raised only when something has subscribed; with no subscribers the toggle does
            // nothing.
            if (OnToggleDisplayHelpEvent != null)
            {
                OnToggleDisplayHelpEvent();
            }
        }
    }
}
