namespace PelsaVan.PpsSystemData
{
    /// <summary>
    /// A user who may log in: one row of sysPpsSystemSetting.
    /// </summary>
    public class sysPpsSystemSetting
    {
        public int SysLoginUserID { get; set; }

        /// <summary>
        /// The UserType value the user logs in as.
        /// </summary>
        public int SysLoginUserType { get; set; }

        public string SysLoginUserName { get; set; }

        /// <summary>
        /// MD5 of the password, in lower-case hex.
        /// </summary>
        public string SysLoginPassword { get; set; }
    }
}
