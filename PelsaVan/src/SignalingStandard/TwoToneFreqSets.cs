namespace PelsaVan.SignalingStandard
{
    /// <summary>
    /// 双音频点集（基础数据 tabTwoToneFreqSets 的一行）
    /// </summary>
    public class TwoToneFreqSets
    {
        public string ID { get; set; }
    }
}
