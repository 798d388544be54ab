/*
 * Subclasses the WinForms ProgressBar without adding or changing any behavior.
 */
using System.Windows.Forms;

namespace ValnoLia.U4.Controls
{
    public class PPSProgressBar : ProgressBar
    {
    }
}
