/*
 * User control showing seventeen image step buttons, tagged "1" to "17", on one panel.
 */
using System.Windows.Forms;

namespace View.UI.fbarSecond
{
    public partial class fbStepBarOrg : UserControl
    {
        public fbStepBarOrg()
        {
            // Builds the panel and buttons and applies their resources.
            InitializeComponent();
        }
    }
}
