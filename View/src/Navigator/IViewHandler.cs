/*
 * Lets navigation code drive the main window through an interface: it loads pages, sets navigator
 * titles by level, exits, and reports when the form is maximized or restored.
 */
using System;

namespace View.Navigator
{
    using System;
    using System.Windows.Forms;
    using ValnoLia.U4.Controls;
    using ValnoLia.U3.CommraldafenLayer;

    /// <summary>
    /// This delegate takes no arguments, so subscribers must read the form's state themselves.
    /// </summary>
    public delegate void ChangedFormMaxOrNormal();

    /// <summary>
    /// Contact view without knowing concrete view
    /// </summary>
    public interface IViewHandler
    {
        void LoadPageInMainArea(PPSUserControl page);

        bool SecondMenuNeedReArrangeWhenFormResize { set; get; }

        event ChangedFormMaxOrNormal OnChangedFormMaxOrRestore;

        void LoadContentPage(Control ctrl);
        void LoadTempContentPage(Control tempDisplayControl);

        void SetNavigatorBarTitle(int level, String titleContent);

        void Exit();
    }
}
