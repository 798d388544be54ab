namespace PelsaVan.DataRepository
{
    /// <summary>
    /// 全功能列表中的一个功能（基础数据 tabU4Function）
    /// </summary>
    public class U4FunctionEntity
    {
        /// <summary>
        /// 功能ID（U4Function）
        /// </summary>
        public int ID { get; set; }
    }
}
