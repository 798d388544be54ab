namespace PelsaVan.OrgData
{
    /// <summary>
    /// 语音存储设置（tabVoiceStorageSetting 的一行）
    /// </summary>
    public class VoiceStorageSetting
    {
        public int ID { get; set; }
    }
}
