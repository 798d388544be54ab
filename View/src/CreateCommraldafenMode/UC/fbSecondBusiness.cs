/*
 * Shows a bar of three image buttons that act as a single-choice group: when one button reports it
 * has become clicked-active, the other two are set back to Normal. The constructor builds the
 * designer layout and then runs InitUI, so only the first button is visible. A lazily created
 * shared instance is also offered.
 */
using System;
using System.Windows.Forms;
using ValnoLia.U4.Controls;
using RenleVik.Properties;

namespace View.CreateCommraldafenMode.UC
{
    public partial class fbSecondBusiness : UserControl
    {
        private static fbSecondBusiness fbInstance;
        /// <summary>
        /// 单例模式
        /// </summary>
        public static fbSecondBusiness FbInstance
        {
            get
            {
                // Created on first read; later reads return the same object.
                if (fbInstance==null)
                {
                    fbInstance = new fbSecondBusiness();                
                }
                return fbInstance;            
            }
        }
        public fbSecondBusiness()
        {
            InitializeComponent();
            // Must follow InitializeComponent, because it edits the buttons that method creates.
            InitUI();
        }
        /// <summary>
        /// 初始化
        /// </summary>
        public void InitUI()
        {
            // The second and third buttons keep their designer layout but start hidden.
            btn_S2.Visible = false;
            btn_S3.Visible = false;

            btn_S1.Text = LKeyU4.fbFirst_M_M;
        }
        private void btn_S1_ButtonStatusChanged(object sender, EventArgs e)
        {
            //判断status是点中的时候才触发事件
            if (btn_S1.ButtonStatus==ButtonStatus.ClickedActived)
            {
                AllStatusNormal(sender);
            }
        }
        private void btn_S2_ButtonStatusChanged(object sender, EventArgs e)
        {
            // Only a change into ClickedActived resets the others, so a button set back to Normal
            // never starts a further reset.
            if (btn_S2.ButtonStatus == ButtonStatus.ClickedActived)
            {
                AllStatusNormal(sender);
            }
        }
        private void btn_S3_ButtonStatusChanged(object sender, EventArgs e)
        {
            if (btn_S3.ButtonStatus == ButtonStatus.ClickedActived)
            {
                AllStatusNormal(sender);
            }
        }

        private void AllStatusNormal(object sender)
        {
            ImageButton ib = sender as ImageButton;

            // Matches the Name strings set in the designer, so renaming a button there means
            // changing these labels; an unmatched name changes nothing.
            switch (ib.Name)
            {
                case "btn_S1":
                    btn_S2.ButtonStatus = ButtonStatus.Normal;
                    btn_S3.ButtonStatus = ButtonStatus.Normal;
                    break;
                case "btn_S2":
                    btn_S1.ButtonStatus = ButtonStatus.Normal;
                    btn_S3.ButtonStatus = ButtonStatus.Normal;
                    break;
            
                case "btn_S3":
                    btn_S1.ButtonStatus = ButtonStatus.Normal;
                    btn_S2.ButtonStatus = ButtonStatus.Normal;
                    break;

                default:
                    break;
            }
        
        
        
        }




    }
}
