/*
 * Records a single dependency pair of function IDs, a child and its parent, as two independent
 * ints; nothing here stops a function depending on itself or detects chains.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// 依赖功能
    /// </summary>
    public class RelyFunction
    {
        private int sonFunctionID;
        /// <summary>
        /// 子功能ID
        /// </summary>
        public int SonFunctionID
        {
            get { return sonFunctionID; }
            set { sonFunctionID = value; }
        }

        private int fatherFunctionID;
        /// <summary>
        /// 父功能ID
        /// </summary>
        public int FatherFunctionID
        {
            get { return fatherFunctionID; }
            set { fatherFunctionID = value; }
        }
    }
}
