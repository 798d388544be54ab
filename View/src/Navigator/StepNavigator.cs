using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ValnoLia.U4.Controls;

namespace View.Navigator
{
    /// <summary>
    /// Runs the step bar of a wizard: one button a step in the view's step bar; activating a step
    /// titles the navigator bar at this navigator's level and loads the step's page.
    /// </summary>
    public class StepNavigator
    {
        private IStepViewHandler m_ViewHandler;
        private List<StepBarItem> m_Steps;
        private int m_NavigatorLevel;
        private int m_CurrentIndex = -1;

        public StepNavigator(IStepViewHandler viewHandler, List<StepBarItem> steps, Control pnlWork, int navigatorLevel)
        {
            this.m_ViewHandler = viewHandler;
            this.m_Steps = steps;
            this.m_NavigatorLevel = navigatorLevel;
        }

        /// <summary>
        /// 显示步骤栏
        /// </summary>
        public void ShowStepBar()
        {
            Control stepBar = m_ViewHandler.GetStepBar();
            stepBar.Controls.Clear();
            foreach (StepBarItem item in m_Steps)
            {
                item.Button.ButtonStatusChanged -= new EventHandler(StepBtn_ButtonStatusChanged);
                item.Button.ButtonStatusChanged += new EventHandler(StepBtn_ButtonStatusChanged);
                stepBar.Controls.Add(item.Button);
            }
            RefreshStepBarByResize();
            m_ViewHandler.SetStepBarVisible(true);
        }

        /// <summary>
        /// 改变大小时重新排列步骤按钮
        /// </summary>
        public void RefreshStepBarByResize()
        {
            int y = 3;
            foreach (StepBarItem item in m_Steps)
            {
                item.Button.Location = new System.Drawing.Point(0, y);
                y += item.Button.Height + 5;
            }
        }

        public void SelectFirstStep()
        {
            if (m_Steps.Count > 0)
            {
                m_Steps[0].Button.ButtonStatus = ButtonStatus.Actived;
            }
        }

        /// <summary>
        /// On the last step nothing changes.
        /// </summary>
        public void GotoNextStep()
        {
            if (m_CurrentIndex + 1 < m_Steps.Count)
            {
                m_Steps[m_CurrentIndex + 1].Button.ButtonStatus = ButtonStatus.Actived;
            }
        }

        /// <summary>
        /// 关闭步骤栏: the buttons are unhooked and taken off the bar.
        /// </summary>
        public void Close()
        {
            foreach (StepBarItem item in m_Steps)
            {
                item.Button.ButtonStatusChanged -= new EventHandler(StepBtn_ButtonStatusChanged);
            }
            m_ViewHandler.GetStepBar().Controls.Clear();
            m_ViewHandler.SetStepBarVisible(false);
        }

        private void StepBtn_ButtonStatusChanged(object sender, EventArgs e)
        {
            FunctionButton fbn = sender as FunctionButton;
            if (fbn.ButtonStatus != ButtonStatus.Actived) return;
            m_CurrentIndex = m_Steps.FindIndex(s => s.Button == fbn);
            StepBarItem item = m_Steps[m_CurrentIndex];
            m_ViewHandler.SetNavigatorBarTitle(m_NavigatorLevel, item.MenuDesc);
            m_ViewHandler.LoadContentPage(PageFactory.CreateStepPage(item.CommandName));
        }
    }
}
