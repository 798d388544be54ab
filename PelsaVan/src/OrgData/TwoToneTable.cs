/*
 * Holds one entry of a two-tone table: the table's string ID, a numeric tone group ID with its
 * name, and a tone frequency. Strings start null and ints start at 0; nothing checks that
 * ToneGroupID is unique within a ToneTableID.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// 二音表
    /// </summary>
    public class TwoToneTable
    {
        private string toneTableID = null;
        /// <summary>
        /// 二音表ID
        /// </summary>
        public string ToneTableID
        {
            get { return this.toneTableID; }
            set { this.toneTableID = value; }
        }

        private int toneGroupID = 0;
        /// <summary>
        /// 二音编号
        /// </summary>
        public int ToneGroupID
        {
            get { return this.toneGroupID; }
            set { this.toneGroupID = value; }
        }

        private string toneGroupName = null;
        /// <summary>
        /// 二音名称
        /// </summary>
        public string ToneGroupName
        {
            get { return this.toneGroupName; }
            set { this.toneGroupName = value; }
        }

        /// <summary>
        /// Stored as a raw int; no unit conversion or range check is done here.
        /// </summary>
        private int toneFreq = 0;
        /// <summary>
        /// 音频频率
        /// </summary>
        public int ToneFreq
        {
            get { return this.toneFreq; }
            set { this.toneFreq = value; }
        }
    }
}
