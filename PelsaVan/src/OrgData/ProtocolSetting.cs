/*
 * Holds one protocol entry with a string ID, a number, a name and an integer type. The non-generic
 * IComparable lets lists of these entries sort by ProtocolNo.
 */
using System;

namespace PelsaVan.OrgData
{
    public class ProtocolSetting : IComparable
    {
        private string id;
        private int protocolNo ;
        private string protocolName;
        private int protocolType;

        public string ID 
        {
            get { return id; }
            set { this.id = value; }
        }
        public int ProtocolNo 
        {
            get { return protocolNo; }
            set { this.protocolNo = value; }
        }
        public string ProtocolName 
        {
            get { return protocolName; }
            set { this.protocolName = value; }
        }
        public int ProtocolType 
        {
            get { return protocolType; }
            set { this.protocolType = value; }
        }

        /// <summary>
        /// Orders by ProtocolNo only, so two entries with equal numbers compare as 0 even when
        /// their names differ; for example, 3 against 5 gives a negative result.
        /// </summary>
        public int CompareTo(object obj)
        {
            // A null argument sorts before this entry.
            if (obj == null) return 1;

            ProtocolSetting otherTemperature = obj as ProtocolSetting;
            if (otherTemperature != null)
                return this.ProtocolNo.CompareTo(otherTemperature.ProtocolNo);
            else
                throw new ArgumentException("Object is not a ProtocolSetting");
        }
    }
}
