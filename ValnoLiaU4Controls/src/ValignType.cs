namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// Vertical place of the image in an ImageListItem laid out in a row.
    /// </summary>
    public enum ValignType
    {
        Top,
        Middle,
        Bottom
    }
}
