namespace PelsaVan.BaseData
{
    /// <summary>
    /// This class is used for saving protocol code information.
    /// </summary>
    public class ProtocolCodeInfo
    {
        /// <summary>
        /// Protocol codes are held as strings, matching the 2-character protocol field of a model
        /// number.
        /// </summary>
        private string protocolCode;
        /// <summary>
        /// The mode is unsigned, so a negative value cannot be stored here.
        /// </summary>
        private uint protocolMode;

        /// <summary>
        /// 프로토콜 코드
        /// </summary>
        public string ProtocolCode
        {
            set { protocolCode = value; }
            get { return protocolCode; }
        }

        /// <summary>
        /// 프로토콜 모드
        /// </summary>
        public uint ProtocolMode
        {
            set { protocolMode = value; }
            get { return protocolMode; }
        }

        /// <summary>
        /// Constructor
        /// </summary>
        public ProtocolCodeInfo()
        {
        }
    }
}
