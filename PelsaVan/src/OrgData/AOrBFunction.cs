/*
 * Holds two integer function IDs, A and B, with plain accessors; both default to 0 and are not
 * checked against each other.
 */
namespace PelsaVan.OrgData
{
    public class AOrBFunction
    {
        private int _FunctionIDA;

        public int FunctionIDA
        {
            get { return _FunctionIDA; }
            set { _FunctionIDA = value; }
        }
        private int _FunctionIDB;

        public int FunctionIDB
        {
            get { return _FunctionIDB; }
            set { _FunctionIDB = value; }
        }
    }
}
