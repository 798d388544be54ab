/*
 * Describes one product's protocol capabilities as a settable data object, whose only logic is in
 * the three mode flags. Those flags have no setters and are recomputed from CommraldafenMode on
 * each read, so assigning that one string switches all three together.
 */
namespace PelsaVan.BusinessData
{
    /// <summary>
    /// Feature and protocol flags for one product; each Enable flag is a plain stored value with no
    /// checks between them, while the three mode properties below are derived from
    /// CommraldafenMode.
    /// </summary>
    public class ProductProtocol
    {
        /// <summary>
        /// Stored exactly as set. The mode flags compare it with single upper-case letters, so any
        /// other text, a lower-case letter or null turns all three off.
        /// </summary>
        private string commraldafenMode;
        private bool enableCSQ;
        private bool enableCtcssCdcss;
        private bool enableDTMF;
        private bool enableTwoTone;
        private bool enableFiveTone;
        private bool enableMDC1200;
        private bool enableDVOA;
        private bool enableP25C;
        private bool enableDMRC;
        private bool enableARDS;
        private bool enableP25T;
        private bool enableDMRT;
        private bool enableMPT1327;
        private bool enablePOCSAG;
        private bool enableFLEX;

        /// <summary>
        /// Setting this is the only way to change the three derived mode flags.
        /// </summary>
        public string CommraldafenMode
        {
            get { return commraldafenMode; }
            set { commraldafenMode = value; }
        }
        public bool EnableCSQ
        {
            get { return enableCSQ; }
            set { enableCSQ = value; }
        }
        public bool EnableCtcssCdcss
        {
            get { return enableCtcssCdcss; }
            set { enableCtcssCdcss = value; }
        }
        public bool EnableDTMF
        {
            get { return enableDTMF; }
            set { enableDTMF = value; }
        }
        public bool EnableTwoTone
        {
            get { return enableTwoTone; }
            set { enableTwoTone = value; }
        }

        public bool EnableFiveTone
        {
            get { return enableFiveTone; }
            set { enableFiveTone = value; }
        }
        public bool EnableMDC1200
        {
            get { return enableMDC1200; }
            set { enableMDC1200 = value; }
        }
        public bool EnableDVOA
        {
            get { return enableDVOA; }
            set { enableDVOA = value; }
        }
        public bool EnableP25C
        {
            get { return enableP25C; }
            set { enableP25C = value; }
        }

        public bool EnableDMRC
        {
            get { return enableDMRC; }
            set { enableDMRC = value; }
        }
        public bool EnableARDS
        {
            get { return enableARDS; }
            set { enableARDS = value; }
        }
        public bool EnableP25T
        {
            get { return enableP25T; }
            set { enableP25T = value; }
        }
        public bool EnableDMRT
        {
            get { return enableDMRT; }
            set { enableDMRT = value; }
        }

        public bool EnableMPT1327
        {
            get { return enableMPT1327; }
            set { enableMPT1327 = value; }
        }
        public bool EnablePOCSAG
        {
            get { return enablePOCSAG; }
            set { enablePOCSAG = value; }
        }
        public bool EnableFLEX
        {
            get { return enableFLEX; }
            set { enableFLEX = value; }
        }

        /// <summary>
        /// True for "C" or "B". The string comparison is ordinal and case-sensitive, so "c" gives
        /// false.
        /// </summary>
        public bool EnableTalkAroundMode
        {
            get { return ("C" == this.CommraldafenMode || "B" == this.CommraldafenMode) ? true : false; }
        }
        /// <summary>
        /// Uses the same letters as EnableTalkAroundMode, so the two always agree.
        /// </summary>
        public bool EnableRepeaterMode
        {
            get { return ("C" == this.CommraldafenMode || "B" == this.CommraldafenMode) ? true : false; }
        }
        /// <summary>
        /// True for "T" or "B". "B" is the one value that enables all three modes; "C" enables
        /// talk-around and repeater but not trunking, and "T" the reverse.
        /// </summary>
        public bool EnableTrunkingMode
        {
            get { return ("T" == this.CommraldafenMode || "B" == this.CommraldafenMode) ? true : false; }
        }
    }
}
