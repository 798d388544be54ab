/*
 * Mutable data holder for a transmit mode that pairs an ID and name with a TransmitModeType, and
 * implements ICloneable so a separate copy can be taken.
 */
using System;

using PelsaVan.Business;

namespace PelsaVan.OrgData
{
    public class TransmitMode : ICloneable
    {
        private string id = null;
        private string name = null;
        /// <summary>
        /// A new instance starts as TalkAround with a null ID and name.
        /// </summary>
        private TransmitModeType transmitModeType = TransmitModeType.TalkAround;

        public TransmitMode()
        {
        }

        public string ID
        {
            get
            {
                return id;
            }

            set
            {
                this.id = value;
            }
        }

        public string Name
        {
            get
            {
                return this.name;
            }

            set
            {
                this.name = value;
            }
        }

        public TransmitModeType TransmitModeType
        {
            get
            {
                return this.transmitModeType;
            }

            set
            {
                this.transmitModeType = value;
            }
        }

        /// <summary>
        /// Builds a new instance and copies each field through its setter. The strings are shared,
        /// but strings are immutable, so later edits to one object never show in the other. Callers
        /// must cast the result back to TransmitMode.
        /// </summary>
        public object Clone()
        {
            TransmitMode trans = new TransmitMode();
            trans.ID = this.id;
            trans.Name = this.name;
            trans.TransmitModeType = this.transmitModeType;

            return trans;
        }
    }
}
