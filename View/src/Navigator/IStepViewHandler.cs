/*
 * Extends IViewHandler for the step view, exposing the step bar, its visibility, its up and down
 * buttons and a detail-report button.
 */
using System;
using System.Windows.Forms;
using ValnoLia.U4.Controls;

namespace View.Navigator
{
    public interface IStepViewHandler : IViewHandler
    {
        Control GetStepBar();

        void SetStepBarVisible(Boolean isVisible) ;

        Control GetStepUpBtn();

        Control GetStepDownBtn();

        FunctionButton GetDetailReportBtn();
    }
}
