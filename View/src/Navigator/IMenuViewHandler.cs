/*
 * Extends IViewHandler for the menu-based main view. It shows or hides the step and navigator
 * bars, clears the content page, and returns the menu bars, their container, the up and down
 * buttons, the work panel and the step handler. It also shows an organization's error list.
 */
using System.Windows.Forms;
using System.Collections.Generic;

namespace View.Navigator
{
    using System.Collections.Generic;
    using System.Windows.Forms;
    using ValnoLia.U4.Controls;

    public interface IMenuViewHandler : IViewHandler
    {
        void SetStepBarVisible(bool isVisible);

        void SetNavigatorBarVisible(bool isVisible);

        void ClearContentOfContentPage();


        /// <summary>
        /// 获得主菜单
        /// </summary>
        Control GetFirstMenuBar();

        Control GetSecondMenuBar();

        Control GetMenuContainer();

        IStepViewHandler GetStepViewHandler();

        Control GetFirstMenuUpBtn();

        Control GetFirstMenuDownBtn();

        Control GetPnlWork();

        void ShowErrorListPage(string orgName, List<PelsaVan.OrgData.CheckErrorStruct> errorList);
    }
}
