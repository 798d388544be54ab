namespace PelsaVan.OrgData
{
    /// <summary>
    /// 调度台（终端）基本参数
    /// </summary>
    public class ConsoleSettingParam
    {
        /// <summary>
        /// 调度台台号
        /// </summary>
        public string ConsoleNo { get; set; }
    }
}
