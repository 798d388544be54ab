/*
 * Two-button bar (import and export) that keeps the two buttons showing which one was chosen last.
 * The designer wires each button's ButtonStatusChanged event to a handler here. The handler first
 * restyles both buttons through AllStatusNormal: the chosen one is highlighted, the other is
 * reset. It then records the choice in blnIsJ2LeastClick. FbInstance hands out one shared
 * instance, created on first use.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ValnoLia.U4.Controls;

namespace View.UI.fbarSecond
{
    /// <summary>
    /// 第一层 导入导出 功能条
    /// </summary>
    public partial class fbImprotExport : UserControl
    {        
        /// <summary>
        /// Stays null until FbInstance is first read; being static, the instance created then is
        /// shared by every later caller.
        /// </summary>
        private static fbImprotExport fbInstance = null;

        /// <summary>
        /// 是否持续点击的第二个按钮 true:代表导入按钮  false:代表导出按钮
        /// </summary>
        public Boolean blnIsJ2LeastClick = false;

        /// <summary>
        /// 返回该参数类的实例
        /// </summary>
        public static fbImprotExport FbInstance
        {
            get
            {
                // Only the first read creates the control; every later read returns that same
                // object.
                if (fbImprotExport.fbInstance == null)
                {
                    fbImprotExport.fbInstance = new fbImprotExport();
                }
                return fbImprotExport.fbInstance;
            }
        }

        /// <summary>
        /// 构造函数
        /// </summary>
        public fbImprotExport()
        {
            // This also attaches both ButtonStatusChanged handlers, so no restyling or flag update
            // happens for an instance until this has run.
            this.InitializeComponent();
        }

        #region 功能按钮
        /// <summary>
        /// 导出模块
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        public void btnExport_ButtonStatusChanged(object sender, EventArgs e)
        {
            // Restyling comes first; the flag is then set to false, recording export as the last
            // choice.
            this.AllStatusNormal(sender);
            this.blnIsJ2LeastClick = false;
        }

        /// <summary>
        /// 导入模块
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnImport_ButtonStatusChanged(object sender, EventArgs e)
        {
            this.AllStatusNormal(sender);
            // True records import as the last choice; the flag stays false until either handler
            // runs.
            this.blnIsJ2LeastClick = true;
        }
        #endregion

        #region 自定义函数
        /// <summary>
        /// 全部按钮进行设置
        /// </summary> 
        private void AllStatusNormal(object sender)
        {
            // A null sender, or one that is not an ImageButton, leaves both buttons untouched.
            ImageButton imgbtn = sender as ImageButton;
            if (imgbtn == null)
            {
                return;
            } 
            // Matches the Name values set in the designer; renaming a button without changing
            // these labels sends it to default, and nothing is restyled.
            switch (imgbtn.Name)
            {
                case "btnImport":
                    // Normal and active images are set to the same highlight, so the chosen button
                    // looks the same whether or not it is active.
                    this.btnImport.NormalImage = global::View.Properties.Resources.HighLight_J_J2;
                    this.btnImport.ActiveImage = global::View.Properties.Resources.HighLight_J_J2;
                    this.btnImport.ForeColor = Color.White;
                    this.btnImport.ActivedForeColor = Color.White;
                    this.btnImport.Cursor = System.Windows.Forms.Cursors.Default;

                    // The other button goes back to the normal look, black text and hand cursor,
                    // so only one button appears selected.
                    this.btnExport.NormalImage = global::View.Properties.Resources.Noraml_J_J1;
                    this.btnExport.ActiveImage = global::View.Properties.Resources.Noraml_J_J1;
                    this.btnExport.ForeColor = Color.Black;
                    this.btnExport.ActivedForeColor = Color.Black;
                    this.btnExport.Cursor = System.Windows.Forms.Cursors.Hand;
                    break;
                case "btnExport":
                    this.btnExport.NormalImage = global::View.Properties.Resources.HighLight_J_J1;
                    this.btnExport.ActiveImage = global::View.Properties.Resources.HighLight_J_J1;
                    this.btnExport.ForeColor = Color.White;
                    this.btnExport.ActivedForeColor = Color.White;
                    this.btnExport.Cursor = System.Windows.Forms.Cursors.Default;

                    this.btnImport.ActiveImage = global::View.Properties.Resources.Noraml_J_J2;
                    this.btnImport.NormalImage = global::View.Properties.Resources.Noraml_J_J2;
                    this.btnImport.ForeColor = Color.Black;
                    this.btnImport.ActivedForeColor = Color.Black;
                    this.btnImport.Cursor = System.Windows.Forms.Cursors.Hand;
                    break;
                default:
                    break;
            }
            return;
        }
        #endregion
    }
}
