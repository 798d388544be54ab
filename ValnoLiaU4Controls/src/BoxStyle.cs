namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// What a MinizeBox does to its form.
    /// </summary>
    public enum BoxStyle
    {
        Minimize,
        Maximize,
        Restore,
        Close
    }
}
