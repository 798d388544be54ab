using System.Collections.Generic;
using System.Drawing;
using PelsaVan.Business;
using ValnoLia.U4.Controls;
using View.Properties;

namespace View.Navigator
{
    /// <summary>
    /// The steps of the organization wizard, as NavigatorCommon names them.
    /// </summary>
    public static class StepBarDataProvider
    {
        /// <summary>
        /// One new button a step, in the order of NavigatorCommon.LKeyU4CreateOrgStep, numbered
        /// from 1 by the step images.
        /// </summary>
        public static List<StepBarItem> GetOrganizationAllSteps()
        {
            List<StepBarItem> steps = new List<StepBarItem>();
            foreach (KeyValuePair<OrgCreatorStep, string> step in NavigatorCommon.LKeyU4CreateOrgStep)
            {
                int number = steps.Count + 1;
                FunctionButton button = new FunctionButton();
                button.Name = "fbnStep" + step.Key;
                button.Text = step.Value;
                button.NormalImage = (Image)Resources.ResourceManager.GetObject("Step_Normal_" + number);
                button.ActiveImage = (Image)Resources.ResourceManager.GetObject("Step_Hightlight_" + number);
                button.ActivedForeColor = Color.White;
                button.BackColor = Color.Transparent;
                button.TextLeft = 50;
                button.TextRightGap = 3;
                steps.Add(new StepBarItem() { Button = button, CommandName = step.Key.ToString(), MenuDesc = step.Value });
            }
            return steps;
        }
    }
}
