/*
 * Shows a two-button side bar and keeps one of its buttons drawn as selected. Each button's
 * ButtonStatusChanged handler passes the sender to AllStatusNormal. That method picks a button by
 * control name and gives it the highlighted image, white text and a default cursor. The other
 * button gets its normal image, black text and a hand cursor. FbInstance lazily builds one shared
 * control that later reads reuse.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace View.CreateCommraldafenMode.UC
{
    public partial class fbSecondSystem : UserControl
    {
        public fbSecondSystem()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Backing field for FbInstance; stays null until the property is first read, after which
        /// every read returns the same control.
        /// </summary>
        static fbSecondSystem fbInstance = null;
        public static fbSecondSystem FbInstance
        {
            get
            {
                if (fbInstance == null)
                {
                    fbInstance = new fbSecondSystem();
                }
                return fbInstance;
            }
        }
        /// <summary>
        /// Runs on every status change of this button, not only on activation, and reapplies the
        /// selected look each time.
        /// </summary>
        private void btn_UserPwd_ButtonStatusChanged(object sender, EventArgs e)
        {
            AllStatusNormal(sender);

               

        }
        private void btn_Path_ButtonStatusChanged(object sender, EventArgs e)
        {
            AllStatusNormal(sender);
        }
        /// <summary>
        /// Both NormalImage and ActiveImage get the same picture, so the chosen look holds
        /// whichever status the button is in.
        /// </summary>
        private void AllStatusNormal(object sender)
        {
            ValnoLia.U4.Controls.ImageButton bt = sender as ValnoLia.U4.Controls.ImageButton;
            // Matches the Name strings set in the designer; a name matching neither case leaves
            // both buttons unchanged.
            switch (bt.Name)
            {
                case "btn_UserPwd":
                    this.btn_UserPwd.NormalImage = global::View.Properties.Resources.HighLight_B_B1;
                    this.btn_UserPwd.ActiveImage = global::View.Properties.Resources.HighLight_B_B1;
                    this.btn_UserPwd.ForeColor = Color.White;
                    this.btn_UserPwd.ActivedForeColor = Color.White;
                    this.btn_UserPwd.Cursor = Cursors.Default;
                    this.btn_Path.ActiveImage = global::View.Properties.Resources.Noraml_B_B2;
                    this.btn_Path.NormalImage = global::View.Properties.Resources.Noraml_B_B2;
                    this.btn_Path.ForeColor = Color.Black;
                    this.btn_Path.ActivedForeColor = Color.Black;
                    this.btn_Path.Cursor = Cursors.Hand;
                    break;

                case "btn_Path" :
                    this.btn_Path.NormalImage = global::View.Properties.Resources.HighLight_B_B2;
                    this.btn_Path.ActiveImage = global::View.Properties.Resources.HighLight_B_B2;
                    this.btn_Path.ForeColor = Color.White;
                    this.btn_Path.ActivedForeColor = Color.White;
                    this.btn_Path.Cursor = Cursors.Default;
                    this.btn_UserPwd.NormalImage = global::View.Properties.Resources.Noraml_B_B1;
                    this.btn_UserPwd.ActiveImage = global::View.Properties.Resources.Noraml_B_B1;
                    this.btn_UserPwd.ForeColor = Color.Black;
                    this.btn_UserPwd.ActivedForeColor = Color.Black;
                    this.btn_UserPwd.Cursor = Cursors.Hand;
                    break;
            }
        }

    }
}
