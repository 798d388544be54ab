/*
 * Function bar control with three fixed-position function buttons, tagged 1 to 3, built entirely
 * by InitializeComponent.
 */
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using View.UI;
using ValnoLia.U4.Controls;



namespace View.UI.fbarSecond {
    /// <summary>
    /// 功能栏
    /// </summary>
    public partial class fbSecondD : System.Windows.Forms.UserControl{
        public fbSecondD() {
            InitializeComponent();
        }
    }
}
