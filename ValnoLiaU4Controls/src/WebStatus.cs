namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// Loading state of a PPSWebBrowser page; NoUrl until a file is navigated to.
    /// </summary>
    public enum WebStatus
    {
        NoUrl,
        Loading,
        Success,
        Timeout
    }
}
