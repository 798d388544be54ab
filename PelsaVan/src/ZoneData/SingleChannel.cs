namespace PelsaVan.ZoneData
{
    /// <summary>
    /// 旋钮位置的单信道（tabSingleChannel 的一行）
    /// </summary>
    public class SingleChannel
    {
        public string ZoneID { get; set; }

        public int KnobIndex { get; set; }

        public string ChannelID { get; set; }

        /// <summary>
        /// DefaultPTTGroupID is a string ID, like DefaultGroupID in AdvancedConvCHKnob.
        /// </summary>
        public string DefaultPTTGroupID { get; set; }
    }
}
