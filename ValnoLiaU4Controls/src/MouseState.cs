using System;

namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// Result of a mouse move over a page head: whether it changed (and needs a repaint) combined
    /// with whether the mouse entered or left it. Each is its own bit, so UnChange can be tested.
    /// </summary>
    [Flags]
    public enum MouseState
    {
        UnChange = 1,
        Change = 2,
        MouseEnter = 4,
        MouseLeave = 8
    }
}
