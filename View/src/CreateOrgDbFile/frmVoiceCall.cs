namespace View.CreateOrgDbFile
{
    /// <summary>Texts of the voice call form (frmVoiceCall.resx), which the web user controls show.</summary>
    public class frmVoiceCall { }
}
