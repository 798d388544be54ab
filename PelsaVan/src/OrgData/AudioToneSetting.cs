/*
 * Plain integer pair linking a tone type to its volume level.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// 一类提示音的音量等级（tabAudioToneSetting 的一行）
    /// </summary>
    public class AudioToneSetting
    {
        public int ToneType { get; set; }

        public int ToneVolume { get; set; }
    }
}
