using System;
using System.Configuration;
using System.Reflection;
using System.Windows.Forms;
using PelsaVan;
using PelsaVan.Config;
using ValnoLia.U3.BussinessLayer;
using View.Model;
using View.UI;

namespace U4PPS
{
    static class Program
    {
        /// <summary>
        /// 应用程序的主入口点。
        /// </summary>
        [STAThread]
        static void Main()
        {
            Application.EnableVisualStyles();
            Application.SetCompatibleTextRenderingDefault(false);

            InitSet.Instance.Load(new SysStartParameter(new SysConfig()));

            // What the main window, About, Setting and LogUploadUI read from the board
            Version version = Assembly.GetExecutingAssembly().GetName().Version;
            Board("Version", version.ToString(3));
            Board("SubVersion", version.Revision);
            foreach (string key in new[] { "UniLogo", "ProductImgName", "UniPage", "DeviceIP" })
                Board(key, ConfigurationManager.AppSettings[key]);
            foreach (string key in new[] { "FtpHost", "ServerIndex", "LogFilterDayIndex", "LogCleanDayIndex", "DeviceLogCleanOption" })
                Board(key, null);
            // Setting puts these on the board from the app settings (the upload server of ServerIndex)
            new Setting().Dispose();

            // The network pager; the device count follows it
            Board("RadioCount", 0);
            U3DeviceList.Instance.DeviceChange += (sender, e) => BulletinBoard.Instance.Write("RadioCount", U3DeviceList.Instance.Devices.Count);
            U3DeviceList.Instance.InitializeNetDevices();

            // Cancel ends the program
            if (new Login().ShowDialog() == DialogResult.OK)
                Application.Run(new U4PPSLayoutForm());
        }

        private static void Board(string name, object value)
        {
            BulletinBoard.Instance.Informations.Add(name, new BulletinItem(name, value));
        }
    }
}
