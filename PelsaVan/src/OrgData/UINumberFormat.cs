/*
 * Holds two integer display options, CallIdShowType and SysIdShowType, as plain get/set fields
 * with no range checks.
 */
namespace PelsaVan.OrgData
{
    public class UINumberFormat
    {
        private int callIdShowType;
        public int CallIdShowType
        {
            get { return callIdShowType; }
            set { callIdShowType = value; }
        }

        private int sysIdShowType;
        public int SysIdShowType
        {
            get { return sysIdShowType; }
            set { sysIdShowType = value; }
        }
    }
}
