namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// How an ImageListItem arranges image and text: Align puts the text beside the image.
    /// </summary>
    public enum RangeType
    {
        Align
    }
}
