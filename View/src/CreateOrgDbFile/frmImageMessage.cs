namespace View.CreateOrgDbFile
{
    /// <summary>Texts of the image message form (frmImageMessage.resx), which the web user controls show.</summary>
    public class frmImageMessage { }
}
