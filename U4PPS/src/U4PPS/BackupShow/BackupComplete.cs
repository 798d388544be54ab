using System;
using System.Windows.Forms;
using System.Diagnostics;
using PelsaVan.FilePath;
using ValnoLia.U4.Controls;

namespace U4PPS.BackupShow
{
    /// <summary>
    /// 备份完成窗口
    /// </summary>
    public partial class BackupComplete :BaseForm
    {
        /// <summary>
        /// 备份完成窗口
        /// </summary>
        public BackupComplete()
        {
            InitializeComponent();
        }

        /// <summary>
        /// 关闭当前窗口
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClose_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        /// <summary>
        /// 打开备份文件所在的目录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnOpenFolder_Click(object sender, EventArgs e)
        {
            // Built from the user data root, e.g. <root>\ProgramLog\DataBase\Backup\.
            String backFolderPath = PelsaVan.FilePath.PathsManagement.GetUserDataRootPath() + "\\ProgramLog\\DataBase\\Backup\\";
            // Explorer runs as a separate process; the dialog stays open and does not wait for it.
            Process.Start("explorer.exe", backFolderPath);
        }
    }
}
