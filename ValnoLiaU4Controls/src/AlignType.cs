namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// Horizontal place of the image in an ImageListItem laid out in a column.
    /// </summary>
    public enum AlignType
    {
        Center,
        Right
    }
}
