using System.Windows.Forms;

namespace RenleVik
{
    /// <summary>
    /// Narmol keeps the default layout direction; the other two force a direction.
    /// </summary>
    public enum LayoutMode
    {
        Narmol,
        LeftToRight,
        RightToleft
    }
}
