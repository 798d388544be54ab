namespace PelsaVan.OrgData
{
    /// <summary>
    /// 首页显示设置（tabHomeScreen 的一行）
    /// </summary>
    public class HomeScreen
    {
        public int ID { get; set; }
    }
}
