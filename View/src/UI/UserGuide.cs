using System.Windows.Forms;
using View.Model;

namespace View.UI
{
    /// <summary>
    /// 用户使用指南: the help page UserGuide.html of the help folder in a browser, through the help
    /// of BasePage ("None" when the file is not there).
    /// </summary>
    public class UserGuide : BasePage
    {
        private WebBrowser wbr_Guide;

        protected override WebBrowser Wbr_Help
        {
            get { return this.wbr_Guide; }
        }

        public UserGuide()
        {
            this.wbr_Guide = new WebBrowser();
            this.wbr_Guide.Name = "wbr_Guide";
            this.wbr_Guide.Dock = DockStyle.Fill;
            this.Controls.Add(this.wbr_Guide);
            this.Name = "UserGuide";
            this.HelpPageName = "UserGuide.html";
            BindHelpTextEvent();
        }
    }
}
