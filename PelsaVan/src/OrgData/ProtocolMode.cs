/*
 * Describes which signalling protocols a mode enables, as int on/off properties keyed by a mode
 * string, and packs them into a 32-bit mask. ToUint32 reads the mode string to decide which
 * properties reach the mask: the group from CtcssCdcss through ARDS for "B" or "C", and P25T, DMRT
 * and MPT1327 for "B" or "T". Properties are only read there; setting them has no other side
 * effect.
 */
namespace PelsaVan.OrgData
{
    /// <summary>
    /// 协议模式
    /// </summary>
    public class ProtocolMode
    {
        /// <summary>
        /// Compared with == in ToUint32, which is ordinal and case-sensitive, so "b" or " B" match
        /// no branch and a null value yields a mask of 0.
        /// </summary>
        private string commraldafenMode;
        /// <summary>
        /// 通讯模式
        /// </summary>
        public string CommraldafenMode
        {
            get { return commraldafenMode; }
            set { commraldafenMode = value; }
        }
        /// <summary>
        /// 载波静噪模式(0:非开启,1:开启)
        /// </summary>
        private int carrierSquelch;
        /// <summary>
        /// 载波静噪模式(0:非开启,1:开启)
        /// </summary>
        public int CarrierSquelch
        {
            // CarrierSquelch, POCSAG and FLEX have no bit constant and are not read by ToUint32,
            // so their values never appear in the packed mask.
            get { return carrierSquelch; }
            set { carrierSquelch = value; }
        }
        /// <summary>
        /// CTCSS/CDCSS的协议类型(0:非开启,1:开启)
        /// </summary>
        private int ctcssCdcss;
        /// <summary>
        /// CTCSS/CDCSS的协议类型(0:非开启,1:开启)
        /// </summary>
        public int CtcssCdcss
        {
            get { return ctcssCdcss; }
            set { ctcssCdcss = value; }
        }
        /// <summary>
        /// 双音(0:非开启,1:开启)
        /// </summary>
        private int twoTone;
        /// <summary>
        /// 双音(0:非开启,1:开启)
        /// </summary>
        public int TwoTone
        {
            get { return twoTone; }
            set { twoTone = value; }
        }
        /// <summary>
        /// 五音(0:非开启,1:开启)
        /// </summary>
        private int fiveTone;
        /// <summary>
        /// 五音(0:非开启,1:开启)
        /// </summary>
        public int FiveTone
        {
            get { return fiveTone; }
            set { fiveTone = value; }
        }
        /// <summary>
        /// DTMF(0:非开启,1:开启)
        /// </summary>
        private int dtmf;
        /// <summary>
        /// DTMF(0:非开启,1:开启)
        /// </summary>
        public int DTMF
        {
            get { return dtmf; }
            set { dtmf = value; }
        }
        /// <summary>
        /// MDC1200(0:非开启,1:开启)
        /// </summary>
        private int mdc1200;
        /// <summary>
        /// MDC1200(0:非开启,1:开启)
        /// </summary>
        public int MDC1200
        {
            get { return mdc1200; }
            set { mdc1200 = value; }
        }
        /// <summary>
        /// ARDS(0:非开启,1:开启)
        /// </summary>
        private int ards;
        /// <summary>
        /// ARDS(0:非开启,1:开启)
        /// </summary>
        public int ARDS
        {
            get { return ards; }
            set { ards = value; }
        }
        private int dvoa;
        /// <summary>
        /// 自定义模拟模式(0:非开启,1:开启)
        /// </summary>
        public int DVOA
        {
            get { return dvoa; }
            set { dvoa = value; }
        }

        private int p25c;
        /// <summary>
        /// P25c(0:非开启,1:开启)
        /// </summary>
        public int P25C
        {
            get { return p25c; }
            set { p25c = value; }
        }

        private int dmrc;
        /// <summary>
        /// DMRC(0:非开启,1:开启)
        /// </summary>
        public int DMRC
        {
            get { return dmrc; }
            set { dmrc = value; }
        }
        private int p25t;
        /// <summary>
        /// P25t(0:非开启,1:开启)
        /// </summary>
        public int P25T
        {
            get { return p25t; }
            set { p25t = value; }
        }
        private int dmrt;
        /// <summary>
        /// DMRT(0:非开启,1:开启)
        /// </summary>
        public int DMRT
        {
            get { return dmrt; }
            set { dmrt = value; }
        }
        private int mpt1327;
        /// <summary>
        /// MPT1327(0:非开启,1:开启)
        /// </summary>
        public int MPT1327
        {
            get { return mpt1327; }
            set { mpt1327 = value; }
        }

        /// <summary>
        /// POCSAG(0:非开启,1:开启)
        /// </summary>
        private int pocsag;
        /// <summary>
        /// POCSAG(0:非开启,1:开启)
        /// </summary>
        public int POCSAG
        {
            get { return pocsag; }
            set { pocsag = value; }
        }

        private int flex;
        /// <summary>
        /// FLEX(0:非开启,1:开启)
        /// </summary>
        public int FLEX
        {
            get { return flex; }
            set { flex = value; }
        }

        /// <summary>
        /// Each constant is a single bit: CTCD through MDC1200 take bits 0-4, DVOA through ARDS
        /// bits 8-11, and P25T through MPT1327 bits 16-18; they must stay distinct powers of two so
        /// the OR-ing in ToUint32 keeps each flag separable.
        /// </summary>
        public const uint CTCDBit = 1;
        public const uint TwoToneBit = 2;
        public const uint FiveToneBit = 4;
        public const uint DTMFBit = 8;
        public const uint MDC1200Bit = 16;
        public const uint DVOABit = 256;
        public const uint DMRCBit = 512;
        public const uint P25CBit = 1024;
        public const uint ARDSBit = 2048;
        public const uint P25TBit = 65536;
        public const uint DMRTBit = 131072;
        public const uint MPT1327Bit = 262144;
        /// <summary>
        /// Builds the mask by OR-ing in a bit for each enabled property of the groups the mode
        /// allows; a property counts as enabled only when greater than 0, so negative values are
        /// treated as off.
        /// </summary>
        public uint ToUint32()
        {
            uint ret = 0;
            // Mode "C" enables only this first group: with DTMF = 1 and P25T = 1 the result is 8,
            // because the P25T bit is added only in the next block.
            if (this.CommraldafenMode == "B" || this.CommraldafenMode == "C")
            {
                ret |= (uint)(this.CtcssCdcss > 0 ? CTCDBit : 0);
                ret |= (uint)(this.TwoTone > 0 ? TwoToneBit : 0);
                ret |= (uint)(this.FiveTone > 0 ? FiveToneBit : 0);
                ret |= (uint)(this.DTMF > 0 ? DTMFBit : 0);
                ret |= (uint)(this.MDC1200 > 0 ? MDC1200Bit : 0);
                ret |= (uint)(this.DVOA > 0 ? DVOABit : 0);
                ret |= (uint)(this.DMRC > 0 ? DMRCBit : 0);
                ret |= (uint)(this.P25C > 0 ? P25CBit : 0);
                ret |= (uint)(this.ARDS > 0 ? ARDSBit : 0);
            }

            // Mode "B" passes both checks, so both groups merge: CtcssCdcss = 1 and DMRT = 1 give
            // 1 | 131072 = 131073. Any other mode string skips both blocks and returns 0.
            if (this.CommraldafenMode == "B" || this.CommraldafenMode == "T")
            {
                ret |= (uint)(this.P25T > 0 ? P25TBit : 0);
                ret |= (uint)(this.DMRT > 0 ? DMRTBit : 0);
                ret |= (uint)(this.MPT1327 > 0 ? MPT1327Bit : 0);
            }
            // The result carries protocol bits only; the mode string itself is not encoded in it.
            return ret;
        }
    }
}
