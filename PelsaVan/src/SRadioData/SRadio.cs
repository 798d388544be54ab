namespace PelsaVan.SRadioData
{
    /// <summary>
    /// 单台对讲机的设定（ISRadioSettingBiz）；还没有调用者读写它的字段
    /// </summary>
    public class SRadio
    {
    }
}
