namespace View.CreateOrganize
{
    /// <summary>Texts of the service function form (frmServiceFuncSetting.resx), which the web user controls show.</summary>
    public class frmServiceFuncSetting { }
}
