/*
 * A default-initialised value of this enum is None, since None is 0.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// 密码设置类型
    /// </summary>
    public enum PasswordSettingType : short
    {
        None = 0,
        AdminPINPwdSet = 1,
        UserPINPwdSet = 2,
        PPSAccessPwdSet = 3,
    }
}
