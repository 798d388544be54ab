using System.Windows.Forms;
using ValnoLia.U4.Controls;

namespace View.Model
{
    /// <summary>
    /// 内容页: a page with a tool bar on top, a main panel holding the print area, and a bottom
    /// panel; subclasses put their buttons on the tool bar and their content in the main panel.
    /// </summary>
    public class MainContentPage : BasePage
    {
        protected DoubleBufferedPanel pnlMain;
        protected Panel printArea;
        protected DoubleBufferedPanel pnlBottom;
        protected TopBar topBar;

        public MainContentPage()
        {
            this.topBar = new TopBar();
            this.topBar.Name = "topBar";
            this.topBar.Dock = DockStyle.Top;
            this.topBar.Height = 40;
            this.pnlBottom = new DoubleBufferedPanel();
            this.pnlBottom.Name = "pnlBottom";
            this.pnlBottom.Dock = DockStyle.Bottom;
            this.pnlBottom.Height = 10;
            this.printArea = new Panel();
            this.printArea.Name = "printArea";
            this.printArea.Dock = DockStyle.Fill;
            this.pnlMain = new DoubleBufferedPanel();
            this.pnlMain.Name = "pnlMain";
            this.pnlMain.Dock = DockStyle.Fill;
            this.pnlMain.Controls.Add(this.printArea);
            this.Controls.Add(this.pnlMain);
            this.Controls.Add(this.pnlBottom);
            this.Controls.Add(this.topBar);
        }
    }
}
