using System.Collections.Generic;
using Model.BaseValue;
using View.Model;

namespace View.CreateOrgDbFile
{
    /// <summary>
    /// Texts of the normal, priority and silent scan settings (ucNormalPrioritySlientScan.resx)
    /// and the reset modes each scan offers, which the web user controls show.
    /// </summary>
    public class ucNormalPrioritySlientScan
    {
        public static readonly List<NameValueVModel> table_NormalScan_Reset_Mode = new List<NameValueVModel>
        {
            new NameValueVModel { Name = "Carrier", Value = (int)ResetMode.Carrier },
            new NameValueVModel { Name = "Time", Value = (int)ResetMode.Time },
            new NameValueVModel { Name = "Time or carrier off", Value = (int)ResetMode.TimeOrCarrierOff },
        };

        /// <summary>
        /// A priority scan and a silent scan offer the same reset modes as a normal scan.
        /// </summary>
        public static readonly List<NameValueVModel> table_PriorityScan_Reset_Mode = table_NormalScan_Reset_Mode;
        public static readonly List<NameValueVModel> table_SilentScan_Reset_Mode = table_NormalScan_Reset_Mode;
    }
}
