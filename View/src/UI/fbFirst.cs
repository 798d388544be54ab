using System.Windows.Forms;
using ValnoLia.U4.Controls;

namespace View.UI
{
    /// <summary>
    /// 第一层总功能条
    /// </summary>
    public partial class fbFirst : UserControl
    {
        /// <summary>
        /// InitializeComponent builds all fourteen buttons, tagged "1" to "14".
        /// </summary>
        public fbFirst()
        {
            this.InitializeComponent();
        }        
    }
}
