namespace PelsaVan.Business
{
    /// <summary>
    /// 组织（设计档）业务；成员全部来自 IBizBase
    /// </summary>
    public interface IOrgBiz : IBizBase
    {
    }
}
