namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// Message box a form keeps as a member: ShowMessage shows an information prompt of
    /// PPSMessageBox.
    /// </summary>
    public class PPSMessageBoxA
    {
        public void ShowMessage(string caption, string message)
        {
            PPSMessageBox.PromptInfo(caption, message);
        }
    }
}
