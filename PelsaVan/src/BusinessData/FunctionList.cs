/*
 * Holds a function ID and an enable value, and orders instances by FunctionID alone, so sorting
 * items with IDs 12, 3 and 7 gives 3, 7, 12 whatever their Enable values.
 */
using System;

namespace PelsaVan.BusinessData
{
    /// <summary>
    /// RF에서 제공하는 기능 단위(수신기능, 송신기능, PM 등... )
    /// </summary>
    public class FunctionList : IComparable
    {
        private int functionID;
        private int enable;

        /// <summary>
        ///Function ID
        /// </summary>
        public int FunctionID
        {
            get { return this.functionID; }
            set { this.functionID = value; }
        }

        /// <summary>
        ///Function complete
        /// </summary>
        public int Enable
        {
            get { return this.enable; }
            set { this.enable = value; }
        }

        public int CompareTo(object obj)
        {
            // Any instance counts as greater than null, so nulls sort first; a non-FunctionList
            // argument throws ArgumentException.
            if (obj == null) return 1;

            FunctionList comparedata = obj as FunctionList;
            if (comparedata != null)
                return this.FunctionID.CompareTo(comparedata.FunctionID);
            else
                throw new ArgumentException("Object is not a FunctionList");
        }
    }
}
