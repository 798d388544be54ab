/*
 * Layout direction choices: a default, left-to-right and right-to-left, plus many alias names.
 */
using System.Windows.Forms;

namespace RenleVik
{
    public enum LayoutMode
    {
        /// <summary>
        /// Narmol is 0, LeftToRight is 1 and RightToleft is 2; every alias shares one of the last
        /// two values, so a switch cannot list two aliases of one direction as separate cases.
        /// </summary>
        Narmol,
        LeftToRight,
        RightToleft,
        // The other names callers use for the same two directions.
        RightToLeft = RightToleft,
        Mirored = RightToleft,
        left = LeftToRight,
        right = RightToleft,
        Left = LeftToRight,
        Right = RightToleft,
        LeftLayout = LeftToRight,
        RightLayout = RightToleft,
        LayoutMode_Left = LeftToRight,
        LayoutMode_Right = RightToleft,
        LeftAlways = LeftToRight,
        RightAlways = RightToleft
    }
}
