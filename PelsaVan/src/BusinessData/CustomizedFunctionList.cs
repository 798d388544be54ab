namespace PelsaVan.BusinessData
{
    /// <summary>
    /// Business cutomized functions : 기능 단위로 처리
    /// </summary>
    public class CustomizedFunctionList
    {
        /// <summary>
        /// MemberID holds a business code, so each entry turns one FunctionID on or off for that
        /// business.
        /// </summary>
        private string memberID;
        private int functionID;
        /// <summary>
        /// Enable is an int rather than a bool, so the values it accepts are set by whoever reads
        /// it.
        /// </summary>
        private int enable;

        /// <summary>
        ///Business code
        /// </summary>
        public string MemberID
        {
            get { return this.memberID; }
            set { this.memberID = value; }
        }

        /// <summary>
        ///Function ID
        /// </summary>
        public int FunctionID
        {
            get { return this.functionID; }
            set { this.functionID = value; }
        }

        /// <summary>
        ///Function support
        /// </summary>
        public int Enable
        {
            get { return this.enable; }
            set { this.enable = value; }
        }
    }
}
