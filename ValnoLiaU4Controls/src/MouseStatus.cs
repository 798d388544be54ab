namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// Where the mouse is relative to a button: outside, over it, or pressing it.
    /// </summary>
    public enum MouseStatus
    {
        Out,
        In,
        Down
    }
}
