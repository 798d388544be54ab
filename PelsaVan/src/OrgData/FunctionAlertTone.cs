namespace PelsaVan.OrgData
{
    /// <summary>
    /// 功能报警短音（tabFunctionAlertTone 的一行）
    /// </summary>
    public class FunctionAlertTone
    {
        public int ID { get; set; }
    }
}
