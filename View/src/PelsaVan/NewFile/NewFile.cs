using System.Windows.Forms;
using PelsaVan;
using ValnoLia.U4.Controls;
using View.Model;
using View.Navigator;

namespace PelsaVan.NewFile
{
    /// <summary>
    /// Page a profile is taken up from for the entry type it was opened with: the entry type as its
    /// title over the profiles InitSet holds.
    /// </summary>
    public class NewFile : BasePage
    {
        private TitlePanel tpNewFile;
        private ListBox lstProfiles;

        public EntryType EntryType { get; private set; }

        public NewFile(EntryType entryType)
        {
            this.EntryType = entryType;
            this.tpNewFile = new TitlePanel();
            this.tpNewFile.Name = "tpNewFile";
            this.tpNewFile.Dock = DockStyle.Fill;
            this.tpNewFile.Text = entryType.ToString();
            this.lstProfiles = new ListBox();
            this.lstProfiles.Name = "lstProfiles";
            this.lstProfiles.Dock = DockStyle.Fill;
            if (InitSet.Instance.AllProfileInfos != null)
            {
                foreach (ProfileInfo profile in InitSet.Instance.AllProfileInfos)
                {
                    this.lstProfiles.Items.Add(profile.OrgName);
                }
            }
            this.tpNewFile.Controls.Add(this.lstProfiles);
            this.Controls.Add(this.tpNewFile);
            this.Name = "NewFile";
        }
    }
}
