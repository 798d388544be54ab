/*
 * Plain row object for one emergency call setup. ID references are strings, while timing and retry
 * counts are integers.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// 紧急呼叫设置（tabEmergencySetting 的一行）；ContactType 0 组、1 个呼
    /// </summary>
    public class EmergencySetting
    {
        public string ID { get; set; }

        public int EmgType { get; set; }

        public int ContactType { get; set; }

        /// <summary>
        /// This value is read through ContactType, so a change to one of them needs the other to
        /// match.
        /// </summary>
        public string ContactID { get; set; }

        public string ChannelID { get; set; }

        public int ACKTimeLimit { get; set; }

        public int ImpoliteRetryTimes { get; set; }

        public int PoliteRetryTimes { get; set; }

        public int GPSInformInterval { get; set; }

        public int HotMicLength { get; set; }
    }
}
