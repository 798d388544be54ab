namespace View.CreateOrgDbFile
{
    /// <summary>Texts of the group and member form (frmGroupMember.resx), which the web user controls show.</summary>
    public class frmGroupMember { }
}
