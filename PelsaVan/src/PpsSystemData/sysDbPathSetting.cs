namespace PelsaVan.PpsSystemData
{
    /// <summary>
    /// The database path of one user: one row of sysDbPathSetting.
    /// </summary>
    public class sysDbPathSetting
    {
        public int SysLoginUserID { get; set; }

        public string SysDbPath { get; set; }
    }
}
