/*
 * User control whose constructor only builds the designer layout: four labels, two combo boxes and
 * one text box.
 */
using System.Windows.Forms;

namespace ValnoLia.U4.Controls
{
    public partial class RadioDeviceTypeControl : UserControl
    {
        public RadioDeviceTypeControl()
        {
            InitializeComponent();
        }
    }
}
