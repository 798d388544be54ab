namespace PelsaVan.ZoneData
{
    /// <summary>
    /// P25 集群系统旋钮（tabP25TrunkingSystemKnob 的一行）
    /// </summary>
    public class P25TrunkingSystemKnob
    {
        public string ZoneID { get; set; }

        public int KnobIndex { get; set; }

        public string ChannelID { get; set; }

        /// <summary>
        /// P25TrunkingID holds a P25TrunkingSystem ID. ProtocolSettingID is a string ID, as in
        /// AdvancedConvCHKnob.
        /// </summary>
        public string P25TrunkingID { get; set; }

        public string ProtocolSettingID { get; set; }
    }
}
