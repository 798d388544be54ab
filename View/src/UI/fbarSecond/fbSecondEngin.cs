/*
 * Shows an engineering side bar of four image buttons and makes them act as one group. When
 * btn_M1, btn_M3 or btn_M4 turns Active, AllStatusNormal sets every other button back to Normal.
 * Only btn_M1 is visible after construction, and its text comes from a resource key rather than
 * the designer string. FbInstance lazily creates a single shared instance.
 */
using System;
using System.Windows.Forms;

namespace View.UI.fbarSecond
{
    public partial class fbSecondEngin : UserControl
    {
        public fbSecondEngin()
        {
            InitializeComponent();
            // Replaces the designer's fixed text with the resource string; btn_M2, btn_M3 and
            // btn_M4 are already hidden by the designer, and the last two are hidden again here.
            btn_M1.Text = RenleVik.Properties.LKeyU4.fbFirst_M_L;
            btn_M3.Visible = false;
            btn_M4.Visible = false;
        }

        /// <summary>
        /// Null until FbInstance is first read, then holds the instance every later read returns.
        /// </summary>
        static fbSecondEngin fbInstance = null;
        public static fbSecondEngin FbInstance
        {
            get
            {
                if (fbInstance == null)
                {
                    fbInstance = new fbSecondEngin();
                }
                return fbInstance;
            }
        }
        private void btn_M1_ButtonStatusChanged(object sender, EventArgs e)
        {
            // The Active check means a change back to Normal, including one made by
            // AllStatusNormal, does nothing here.
            if (btn_M1.ButtonStatus == ValnoLia.U4.Controls.ButtonStatus.Active)
            {
                AllStatusNormal(sender);
            }

        }
        /// <summary>
        /// Takes no action, so a status change on btn_M2 leaves the other buttons as they are.
        /// </summary>
        private void btn_M2_ButtonStatusChanged(object sender, EventArgs e)
        {

        }
        private void btn_M3_ButtonStatusChanged(object sender, EventArgs e)
        {
            if (btn_M3.ButtonStatus == ValnoLia.U4.Controls.ButtonStatus.Active)
            {
                AllStatusNormal(sender);
            }
        }
        private void btn_M4_ButtonStatusChanged(object sender, EventArgs e)
        {
            if (btn_M4.ButtonStatus == ValnoLia.U4.Controls.ButtonStatus.Active)
            {
                AllStatusNormal(sender);
            }
        }
        /// <summary>
        /// For example, activating btn_M3 passes it in as sender and sets btn_M1, btn_M2 and btn_M4
        /// to Normal; an unrecognised name reaches the default case and changes nothing.
        /// </summary>
        private void AllStatusNormal(object sender)
        {
            ValnoLia.U4.Controls.ImageButton bt = sender as ValnoLia.U4.Controls.ImageButton;
            switch (bt.Name)
            {
                case "btn_M1":
                    btn_M2.ButtonStatus = ValnoLia.U4.Controls.ButtonStatus.Normal;
                    btn_M3.ButtonStatus = ValnoLia.U4.Controls.ButtonStatus.Normal;
                    btn_M4.ButtonStatus = ValnoLia.U4.Controls.ButtonStatus.Normal;
                    break;
                case "btn_M2":
                    btn_M1.ButtonStatus = ValnoLia.U4.Controls.ButtonStatus.Normal;
                    btn_M3.ButtonStatus = ValnoLia.U4.Controls.ButtonStatus.Normal;
                    btn_M4.ButtonStatus = ValnoLia.U4.Controls.ButtonStatus.Normal;
                    break;
                case "btn_M3":
                    btn_M1.ButtonStatus = ValnoLia.U4.Controls.ButtonStatus.Normal;
                    btn_M2.ButtonStatus = ValnoLia.U4.Controls.ButtonStatus.Normal;
                    btn_M4.ButtonStatus = ValnoLia.U4.Controls.ButtonStatus.Normal;
                    break;
                case "btn_M4":
                    btn_M1.ButtonStatus = ValnoLia.U4.Controls.ButtonStatus.Normal;
                    btn_M2.ButtonStatus = ValnoLia.U4.Controls.ButtonStatus.Normal;
                    btn_M3.ButtonStatus = ValnoLia.U4.Controls.ButtonStatus.Normal;
                    break;
                default:
                    break;
            }
        }
    }
}
