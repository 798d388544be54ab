/*
 * Declares a single query, EnableExist, which a page state implements and answers with a bool.
 */
using System.Windows.Forms;
using System.Resources;
using PelsaVan;
using LogExtraction;
using View.Properties;
using ValnoLia.U3;
using ValnoLia.U3.CommraldafenLayer;

namespace View.Model
{
    public interface IPageState
    {
        bool EnableExist();
    }
}
