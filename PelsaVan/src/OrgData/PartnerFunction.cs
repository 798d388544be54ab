namespace PelsaVan.OrgData
{
    /// <summary>
    /// 互斥功能，创建此类的目的是为了避免编码人员将大小写弄错
    /// </summary>
    public class PartnerFunction
    {
        /// <summary>
        /// 功能的ID
        /// </summary>
        private int functionIDA;
        /// <summary>
        /// 功能的ID
        /// </summary>
        private int functionIDB;

        /// <summary>
        /// 功能的ID
        /// </summary>
        public int FunctionIDA
        {
            // Neither accessor validates, so the pair may hold equal IDs and the type does not
            // enforce order between A and B.
            get { return functionIDA; }
            set { functionIDA = value; }
        }
        /// <summary>
        /// 功能的ID
        /// </summary>
        public int FunctionIDB
        {
            get { return functionIDB; }
            set { functionIDB = value; }
        }
    }
}
