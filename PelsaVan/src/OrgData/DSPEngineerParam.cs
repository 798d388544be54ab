namespace PelsaVan.OrgData
{
    /// <summary>
    /// DSP 工程参数（tabDSPEngineerParam 的一行）
    /// </summary>
    public class DSPEngineerParam
    {
        public int ID { get; set; }

        public int Value { get; set; }
    }
}
