/*
 * Builds step A's page in code: a name label and a text box at fixed pixel positions, with the box
 * filled from the given organization.
 */
using System.Drawing;
using System.Windows.Forms;
using PelsaVan.Business;
using PelsaVan.OrgData;
using RenleVik.Properties;
using ValnoLia.U4.Controls;
using View.Model;

namespace View.UI.Orgnization
{
    /// <summary>
    /// 组织基础信息: step A of the organization wizard, with the name of the organization it is
    /// opened on.
    /// </summary>
    public class frmOrgBasicInfo : BasePage
    {
        private PPSLabel lblOrgName;
        private PPSTextBox txtOrgName;

        /// <summary>
        /// Without arguments, the page opens for adding on a new, empty Organization.
        /// </summary>
        public frmOrgBasicInfo()
            : this(OpCode.Add, new Organization())
        {
        }

        /// <summary>
        /// A null organization throws when OrgName is read.
        /// </summary>
        public frmOrgBasicInfo(OpCode opCode, Organization organization)
        {
            this.lblOrgName = new PPSLabel();
            this.lblOrgName.Name = "lblOrgName";
            this.lblOrgName.Location = new Point(20, 20);
            this.lblOrgName.Size = new Size(150, 23);
            this.lblOrgName.Text = LKeyU4.OrganizeBasicSet_M_txtOrgName;
            this.txtOrgName = new PPSTextBox();
            this.txtOrgName.Name = "txtOrgName";
            // The box at x 180 starts 10 pixels past the label's right edge (20 + 150 = 170), on
            // the same row.
            this.txtOrgName.Location = new Point(180, 20);
            this.txtOrgName.Size = new Size(260, 23);
            this.txtOrgName.Text = organization.OrgName;
            this.Controls.Add(this.lblOrgName);
            this.Controls.Add(this.txtOrgName);
            this.Name = "frmOrgBasicInfo";
        }
    }
}
