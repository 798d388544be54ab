/*
 * Function bar control with four function buttons, tagged 1 to 4, whose layout comes entirely from
 * InitializeComponent.
 */
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using View.UI;
using ValnoLia.U4.Controls;



namespace View.UI {
    /// <summary>
    /// 功能栏
    /// </summary>
    public partial class fbSecondC : System.Windows.Forms.UserControl{
        public fbSecondC() {
            InitializeComponent();
        }
    }
}
