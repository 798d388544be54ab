namespace PelsaVan.BusinessData
{
    /// <summary>
    /// Source에 정의된 CHANNEL_NUM, ZONE_NUM, CONVFREQ_NUM, TRUNKINGSYSTEM_NUM, TRUNKINGCTRLCH_NUM,
    /// TRUNKINGSITE_NUM, PROTOCOLITEM_NUM, GROUPITEM_NUM을 말함.
    /// </summary>
    public class BusinessOption
    {
        /// <summary>
        /// Each limit mirrors one source constant listed above. Zero is the default until a value
        /// is set.
        /// </summary>
        private int channelLimit;
        private int zoneLimit;
        private int convFreqLimit;
        private int trunkingSystemLimit;
        private int trunkingCtrlCHLimit;
        private int trunkingSiteLimit;
        private int protocolLimit;
        /// <summary>
        /// None of the setters checks for a negative value or an upper bound, so callers must
        /// validate before storing.
        /// </summary>
        private int groupLimit;

        /// <summary>
        /// Source에 정의된 CHANNEL_NUM
        /// </summary>
        public int ChannelLimit
        {
            get { return channelLimit; }
            set { channelLimit = value; }
        }

        /// <summary>
        /// Source에 정의된 ZONE_NUM
        /// </summary>
        public int ZoneLimit
        {
            get { return zoneLimit; }
            set { zoneLimit = value; }
        }

        /// <summary>
        /// Source에 정의된 CONVFREQ_NUM
        /// </summary>
        public int ConvFreqLimit
        {
            get { return convFreqLimit; }
            set { convFreqLimit = value; }
        }

        /// <summary>
        /// Source에 정의된 TRUNKINGSYSTEM_NUM
        /// </summary>
        public int TrunkingSystemLimit
        {
            get { return trunkingSystemLimit; }
            set { trunkingSystemLimit = value; }
        }

        /// <summary>
        /// Source에 정의된 TRUNKINGCTRLCH_NUM
        /// </summary>
        public int TrunkingCtrlCHLimit
        {
            get { return trunkingCtrlCHLimit; }
            set { trunkingCtrlCHLimit = value; }
        }

        /// <summary>
        /// Source에 정의된 TRUNKINGSITE_NUM
        /// </summary>
        public int TrunkingSiteLimit
        {
            get { return trunkingSiteLimit; }
            set { trunkingSiteLimit = value; }
        }

        /// <summary>
        /// Source에 정의된 PROTOCOLITEM_NUM
        /// </summary>
        public int ProtocolLimit
        {
            get { return protocolLimit; }
            set { protocolLimit = value; }
        }

        /// <summary>
        /// Source에 정의된 GROUPITEM_NUM
        /// </summary>
        public int GroupLimit
        {
            get { return groupLimit; }
            set { groupLimit = value; }
        }
    }
}
