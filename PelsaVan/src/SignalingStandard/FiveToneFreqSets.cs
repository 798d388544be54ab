/*
 * Holds sixteen tone frequencies as separate integer properties rather than an array. Code that
 * indexes them must map 0 to 15 onto Freq0 to Freq15 by hand.
 */
namespace PelsaVan.SignalingStandard
{
    /// <summary>
    /// 五音频点集（tabFiveToneFreqSets 的一行）：16 个音的频率（显示值的 10 倍）和各功能音的索引
    /// </summary>
    public class FiveToneFreqSets
    {
        public string ID { get; set; }

        /// <summary>
        /// Stored at ten times the shown value, so a shown 1060.5 is kept as 11245 only if shown as
        /// 1124.5; in general the shown value times ten, for example 1060.5 becomes 10605.
        /// </summary>
        public int Freq0 { get; set; }

        public int Freq1 { get; set; }

        public int Freq2 { get; set; }

        public int Freq3 { get; set; }

        public int Freq4 { get; set; }

        public int Freq5 { get; set; }

        public int Freq6 { get; set; }

        public int Freq7 { get; set; }

        public int Freq8 { get; set; }

        public int Freq9 { get; set; }

        public int Freq10 { get; set; }

        public int Freq11 { get; set; }

        public int Freq12 { get; set; }

        public int Freq13 { get; set; }

        public int Freq14 { get; set; }

        public int Freq15 { get; set; }

        /// <summary>
        /// These four fields hold positions among the sixteen Freq properties, not frequencies.
        /// </summary>
        public int RepeatToneIdx { get; set; }

        public int GroupToneIdx { get; set; }

        public int AckToneIdx { get; set; }

        public int Link2ToneIdx { get; set; }
    }
}
