namespace View.CreateOrganize
{
    /// <summary>Texts of the GPS inform and OTA form (frmGPSInformList.resx), which the web user controls show.</summary>
    public class frmGPSInformList { }
}
