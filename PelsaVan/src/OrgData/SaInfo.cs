/*
 * Describes SA signalling in two shapes. SaInfo is one record tied to a transmit mode ID, with
 * SaType choosing analog or DMR, TxRx choosing direction, and a single set of tone or code values.
 * SaInfoEx keeps analog (ct) and digital (cd) values side by side together with a signalling type.
 * Its Equals compares only the group of values that SaType selects, and CopyTo overwrites an
 * existing instance field by field. Neither class validates its values.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// SA数据信息
    /// </summary>
    public class SaInfo
    {
        private string transmitModeID = null;
        /// <summary>
        /// 对应的TransmitModeID
        /// </summary>
        public string TransmitModeID
        {
            get { return this.transmitModeID; }
            set { this.transmitModeID = value; }
        }

        private int saType = 0;
        /// <summary>
        /// 信令类型
        /// 1：模拟SA
        /// 2：DMR_SA
        /// </summary>
        public int SaType
        {
            get { return this.saType; }
            set { this.saType = value; }
        }

        /// <summary>
        /// Direction is a single field, so a mode with SA on both TX and RX takes two SaInfo
        /// records, one with 0 and one with 1.
        /// </summary>
        private int txRx = 0;
        /// <summary>
        /// 收发类型
        /// 0 TX；1 RX
        /// </summary>
        public int TxRx
        {
            get { return this.txRx; }
            set { this.txRx = value; }
        }

        /// <summary>
        /// Freq serves analog SA and CodeWord serves DMR SA, as chosen by SaType; both fields exist
        /// on every record, and neither is cleared when SaType changes.
        /// </summary>
        private int freq = 0;
        /// <summary>
        /// 模拟频率
        /// </summary>
        public int Freq
        {
            get { return this.freq; }
            set { this.freq = value; }
        }

        private int codeWord = 0;
        /// <summary>
        /// 数字SA码字
        /// </summary>
        public int CodeWord
        {
            get { return this.codeWord; }
            set { this.codeWord = value; }
        }
        private int modSense = 0;
        /// <summary>
        /// 极性
        /// </summary>
        public int ModSense
        {
            get { return this.modSense; }
            set { this.modSense = value; }
        }

        private int ste = 0;
        /// <summary>
        /// 开关SA
        /// </summary>
        public int Ste
        {
            get { return this.ste; }
            set { this.ste = value; }
        }
    }
    /// <summary>
    /// SA信息增强类，主要用户[Range表 use_regional_sa]-->[HYTD表 RadioConfigInfo]
    /// </summary>
    public class SaInfoEx
    {
        /// <summary>
        /// SigType is copied by CopyTo but never compared by Equals, so two objects that differ
        /// only in SigType are equal.
        /// </summary>
        private int sigType = 0;
        /// <summary>
        /// 信令类型
        /// 0：默认 1：TX Only  2：RX Only  3：TXRX
        /// </summary>
        public int SigType
        {
            get { return this.sigType; }
            set { this.sigType = value; }
        }
        private int saType = 0;
        /// <summary>
        /// std_radio_config_info表,tSACodeType值
        /// 0：无SA 1：模拟SA 2：DMR_SA
        /// </summary>
        public int SaType
        {
            get { return this.saType; }
            set { this.saType = value; }
        }
        /// <summary>
        /// The ct fields hold the analog values and the cd fields the digital ones; Equals reads
        /// only the group that matches SaType.
        /// </summary>
        private int ctFreqValue = 0;
        /// <summary>
        /// 模拟频率
        /// </summary>
        public int ctFreq
        {
            get { return ctFreqValue; }
            set { ctFreqValue = value; }
        }

        private int ctSteValue = 0;
        /// <summary>
        /// ctSte
        /// </summary>
        public int ctSte
        {
            get { return ctSteValue; }
            set { ctSteValue = value; }
        }
        private int cdCodeWordValue = 0;
        /// <summary>
        /// 数字SA码字
        /// </summary>
        public int cdCodeWord
        {
            get { return cdCodeWordValue; }
            set { cdCodeWordValue = value; }
        }

        private int cdSteValue = 0;
        /// <summary>
        /// cdSte
        /// </summary>
        public int cdSte
        {
            get { return cdSteValue; }
            set { cdSteValue = value; }
        }
        private int cdModSenseValue = 0;
        /// <summary>
        /// cdModSense
        /// </summary>
        public int cdModSense
        {
            get { return cdModSenseValue; }
            set { cdModSenseValue = value; }
        }

        #region Equals
        /// <summary>
        /// 等于
        /// </summary>
        /// <param name="obj"></param>
        /// <returns></returns>
        public bool Equals(SaInfoEx obj)
        {
            // This overload takes SaInfoEx, so it does not override object.Equals, and GetHashCode
            // is unchanged; obj must not be null, because its SaType is read at once.
            if (this.SaType == obj.SaType)
            {
                // Example: two objects with SaType 1, ctFreq 100 and ctSte 0 are equal even if
                // their cdCodeWord values differ, since the digital fields are skipped.
                if (this.SaType == 1)
                {
                    if (this.ctFreq == obj.ctFreq && this.ctSte == obj.ctSte)
                    {
                        return true;
                    }
                }
                else if (this.SaType == 2)
                {
                    // For DMR SA all three cd fields must match; the ct fields are ignored.
                    if (this.cdCodeWord == obj.cdCodeWord && this.cdModSense == obj.cdModSense && this.cdSte == obj.cdSte)
                    {
                        return true;
                    }
                }
                else if (this.SaType == 0)
                {
                    // With SaType 0 no values are compared, so any two such objects are equal.
                    return true;
                }
            }
            // Reached when the SaTypes differ, when the selected values differ, or when SaType is
            // outside 0 to 2; in that last case an object is not equal even to itself.
            return false;
        }
        /// <summary>
        /// 复制
        /// </summary>
        /// <param name="source"></param>
        /// <param name="dest"></param>
        public static void CopyTo(SaInfoEx source, SaInfoEx dest)
        {
            // Both arguments must be non-null; dest is updated in place, so every reference to it
            // sees the new values, and passing the same object twice changes nothing.
            dest.SigType = source.SigType;
            dest.SaType = source.SaType;
            dest.ctFreq = source.ctFreq;
            dest.ctSte = source.ctSte;
            dest.cdCodeWord = source.cdCodeWord;
            dest.cdSte = source.cdSte;
            dest.cdModSense = source.cdModSense;
        }
        #endregion
    }
}
