namespace PelsaVan.DataRepository
{
    /// <summary>
    /// 功能类别（基础数据 tabU4FunctionType 的一行）
    /// </summary>
    public class U4FunctionType
    {
        public int TypeID { get; set; }

        public string TypeName { get; set; }
    }
}
