namespace PelsaVan.ManufactureData
{
    /// <summary>
    /// 板卡信息（IMfgDataRepository）；还没有调用者读写它的字段
    /// </summary>
    public class BoardInfo
    {
    }
}
