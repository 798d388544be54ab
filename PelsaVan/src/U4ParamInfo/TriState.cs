namespace PelsaVan.U4ParamInfo
{
    /// <summary>
    /// 参数的开关状态；记录等开关存为它的数字
    /// </summary>
    public enum TriState
    {
        True = 1,
    }
}
