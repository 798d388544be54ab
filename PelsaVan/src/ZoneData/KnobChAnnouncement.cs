namespace PelsaVan.ZoneData
{
    /// <summary>
    /// 旋钮信道的语音提示
    /// </summary>
    public class KnobChAnnouncement
    {
        /// <summary>
        /// 旋钮位置，从 0 起
        /// </summary>
        public int ID { get; set; }

        /// <summary>
        /// 语音提示别名，空表示没有语音提示
        /// </summary>
        public string VoicePromptAlias { get; set; }
    }
}
