namespace View.CreateOrgDbFile
{
    /// <summary>Texts of the text message form (frmTextMessage.resx), which the web user controls show.</summary>
    public class frmTextMessage { }
}
