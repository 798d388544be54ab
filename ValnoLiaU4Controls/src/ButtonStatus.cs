namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// Status of an image button. A click makes a button Active; Actived and ClickedActived are the
    /// names other callers give that same status.
    /// </summary>
    public enum ButtonStatus
    {
        Normal,
        Active,
        Actived = Active,
        ClickedActived = Active
    }
}
