namespace PelsaVan.OrgData
{
    /// <summary>
    /// 完工检查的一条错误，交给错误列表页面显示
    /// </summary>
    public struct CheckErrorStruct
    {
    }
}
