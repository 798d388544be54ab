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
        public int FunctionID { get; set; }

        public string FunctionName { get; set; }

        /// <summary>
        /// 1：标准功能（总是开启）
        /// </summary>
        public int FucntionOnOff { get; set; }

        /// <summary>
        /// 功能类别（tabU4FunctionType）
        /// </summary>
        public int TypeID { get; set; }
    }
}
