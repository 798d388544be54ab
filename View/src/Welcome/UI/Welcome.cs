using System.Drawing;
using System.Windows.Forms;
using PelsaVan;
using RenleVik.Properties;
using ValnoLia.U4.Controls;
using View.Model;

namespace Welcome.UI
{
    /// <summary>
    /// 欢迎页: the first page of the main window, with the welcome text of the login's user type.
    /// </summary>
    public class Welcome : BasePage
    {
        private PPSLabel lblWelcome;

        public Welcome()
        {
            this.lblWelcome = new PPSLabel();
            this.lblWelcome.Name = "lblWelcome";
            this.lblWelcome.Dock = DockStyle.Fill;
            this.lblWelcome.TextAlign = ContentAlignment.MiddleCenter;
            this.lblWelcome.Font = new Font("Trebuchet MS", 16F, FontStyle.Bold);
            this.lblWelcome.ForeColor = Color.FromArgb(136, 173, 0);
            this.lblWelcome.Text = GetWelcomeText(InitSet.Instance.LoginUserType);
            this.Controls.Add(this.lblWelcome);
            this.Name = "Welcome";
        }

        /// <summary>
        /// The repair login has no text of its own and gets the customer's.
        /// </summary>
        private static string GetWelcomeText(UserType userType)
        {
            switch (userType)
            {
                case UserType.Engineer:
                    return LKeyU4.WelcomeText_Engineer;
                case UserType.Manufacture:
                    return LKeyU4.WelcomeText_Manufacture;
                case UserType.Business:
                    return LKeyU4.WelcomeText_Business;
                default:
                    return LKeyU4.WelcomeText_Customer;
            }
        }
    }
}
