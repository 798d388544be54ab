/*
 * Plain row object covering three report targets. Each target has an on/off integer and a channel
 * ID string, and two of them also have a transmit interval.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// GPS 回报的对象（tabGPSInform 的一行）：调度台、临时调度台（领队成员）和组调度台，各自的频道与开关
    /// </summary>
    public class GPSInform
    {
        public string ID { get; set; }

        public string Name { get; set; }

        public int ConsoleOnOff { get; set; }

        public string ConsoleCHID { get; set; }

        public int TempConsoleOnOff { get; set; }

        public string TempConsoleCHID { get; set; }

        /// <summary>
        /// Only the temporary target names a member, and only the group target names a group.
        /// </summary>
        public string TempConsoleLeaderMemberID { get; set; }

        public int TempConsoleTxInv { get; set; }

        public int GroupConsoleOnOff { get; set; }

        public string GroupConsoleCHID { get; set; }

        public string GroupConsoleGroupID { get; set; }

        public int GroupConsoleTxInv { get; set; }
    }
}
