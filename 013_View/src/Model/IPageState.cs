using System.Windows.Forms;
using System.Resources;
using PPS.Data;
using PelsaVan;
using PPSLog;
using LogExtraction;
using Raldafen.Profile.Management;
using View.Properties;
using LanguageSupport;
using ValnoLia.U3.PPSBusiness;
using ValnoLia.U3.WorkingGroup;
using ValnoLia.U3;
using ValnoLia.U1.CommraldafenControl;
using ValnoLia.U3.CommraldafenLayer;

namespace View.Model
{
    /// <summary>
    /// Pages report one true/false state through EnableExist.
    /// </summary>
    public interface IPageState
    {
        bool EnableExist();
    }
}
