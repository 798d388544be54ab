namespace PelsaVan.BaseData
{
    /// <summary>
    /// 频段类型（基础数据 tabRFBandType 的一行）
    /// </summary>
    public class RFBandTypeInfo
    {
        public int ID { get; set; }

        public string Name { get; set; }
    }
}
