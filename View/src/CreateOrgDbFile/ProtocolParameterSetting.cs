namespace View.CreateOrgDbFile
{
    /// <summary>Texts of the protocol parameter form (ProtocolParameterSetting.resx), which the web user controls show.</summary>
    public class ProtocolParameterSetting { }
}
