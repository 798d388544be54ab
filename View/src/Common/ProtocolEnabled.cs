/*
 * Turns the list of protocol types a profile uses into one read-only flag per protocol, set once
 * when the object is built.
 */
using System.Collections.Generic;
using PelsaVan.Business;

namespace View.Common
{
    /// <summary>
    /// Which signalling protocols a profile uses, one flag each.
    /// </summary>
    public class ProtocolEnabled
    {
        /// <summary>
        /// Each flag is true when the list holds its type at least once; duplicates change nothing,
        /// other types set no flag, and a null list throws at the first Contains.
        /// </summary>
        public ProtocolEnabled(List<ProtocolType> usedProtocolTypes)
        {
            Enabled2Tone = usedProtocolTypes.Contains(ProtocolType.TwoTone);
            Enabled5Tone = usedProtocolTypes.Contains(ProtocolType.FiveSixTone);
            EnabledMDC = usedProtocolTypes.Contains(ProtocolType.MDC1200);
            EnabledDVOA = usedProtocolTypes.Contains(ProtocolType.DVOA);
            EnabledDMR = usedProtocolTypes.Contains(ProtocolType.DMR);
            EnabledP25C = usedProtocolTypes.Contains(ProtocolType.P25C);
            EnabledP25T = usedProtocolTypes.Contains(ProtocolType.P25T);
        }

        /// <summary>
        /// Private setters keep these values fixed after construction.
        /// </summary>
        public bool Enabled2Tone { get; private set; }
        public bool Enabled5Tone { get; private set; }
        public bool EnabledMDC { get; private set; }
        public bool EnabledDVOA { get; private set; }
        public bool EnabledDMR { get; private set; }
        public bool EnabledP25C { get; private set; }
        public bool EnabledP25T { get; private set; }
    }
}
