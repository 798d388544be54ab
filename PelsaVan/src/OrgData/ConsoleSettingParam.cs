namespace PelsaVan.OrgData
{
    /// <summary>
    /// 调度台（终端）基本参数（tabConsoleSetting 的一行）
    /// </summary>
    public class ConsoleSettingParam
    {
        public string ID { get; set; }

        /// <summary>
        /// 调度台台号
        /// </summary>
        public string ConsoleNo { get; set; }
    }
}
