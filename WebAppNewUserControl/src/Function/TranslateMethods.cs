using System.Resources;
using PelsaVan.Business;
using RenleVik.Properties;

namespace WebApp.Function
{
    /// <summary>
    /// Stored codes of the protocol parameters as the web pages show them. A code is the index of
    /// an item of the matching list of the protocol parameter form, whose texts the caller passes
    /// (keys cboX.Items, cboX.Items1, ...); an on/off code takes LKeyU4's texts. A code with no
    /// text gives an empty string.
    /// </summary>
    public static class TranslateMethods
    {
        public static string GetProtocolTypeString(ProtocolType type)
        {
            switch (type)
            {
                case ProtocolType.TwoTone:
                    return "2-Tone";
                case ProtocolType.FiveSixTone:
                    return "5/6-Tone";
                case ProtocolType.P25C:
                    return "P25 Conventional";
                case ProtocolType.P25T:
                    return "P25 Trunking";
                default:
                    return type.ToString();
            }
        }

        public static string DMRCopatibility(int compatibility, ResourceManager res)
        {
            return Item(res, "cboDMRCopatibility", compatibility);
        }

        public static string GetRCRxEnable(int enable, ResourceManager res)
        {
            return OnOff(enable);
        }

        public static string GetRepeaterSlot(int timeSlot, ResourceManager res)
        {
            return Item(res, "cboDMR_RepeaterSlot", timeSlot);
        }

        public static string GetRepeaterTiming(int timingAlign, ResourceManager res)
        {
            return OnOff(timingAlign);
        }

        /// <summary>
        /// The tone tables are numbered from 1.
        /// </summary>
        public static string GetToneTableTypeByFreqSetID(int freqSetID, ResourceManager res)
        {
            return Item(res, "cbo5Tone_ToneTableType", freqSetID - 1);
        }

        /// <summary>
        /// The caption of a tone of the table, e.g. "Tone 3:" for index 2 (tones count from 0).
        /// </summary>
        public static string GetToneTableNameByToneIndex(int toneIndex, ResourceManager res)
        {
            return res.GetString("lab_5Tone_Tone" + (toneIndex + 1) + ".Text") ?? "";
        }

        public static string GetTimeslotBySrcId(int srcIdTxFlag, ResourceManager res)
        {
            return Item(res, "cbo5Tone_SrcIdTxFlag", srcIdTxFlag);
        }

        public static string GetLink2TxType(int link2TxType, ResourceManager res)
        {
            return Item(res, "cbo5Tone_Link2TxType", link2TxType);
        }

        public static string GetAckTxType(int ackTxType, ResourceManager res)
        {
            return Item(res, "cbo5Tone_AckTxType", ackTxType);
        }

        public static string GetRepeaterAccTxType(int repeaterAccessTxType, ResourceManager res)
        {
            return Item(res, "cbo5Tone_RepeaterAccTxType", repeaterAccessTxType);
        }

        public static string GetAckWait(int ackWaitFlag, ResourceManager res)
        {
            return OnOff(ackWaitFlag);
        }

        /// <summary>
        /// A digit of a 5-tone ID: 0 to 15 are shown 0 to 9 and A to F.
        /// </summary>
        public static string Get5ToneDigital(int digit, ResourceManager res)
        {
            return digit >= 0 && digit < 16 ? digit.ToString("X") : "";
        }

        private static string Item(ResourceManager res, string list, int index)
        {
            if (index < 0)
                return "";
            return res.GetString(list + ".Items" + (index == 0 ? "" : index.ToString())) ?? "";
        }

        private static string OnOff(int flag)
        {
            switch (flag)
            {
                case 0:
                    return LKeyU4.P_73_Disable;
                case 1:
                    return LKeyU4.P_Enabled;
                default:
                    return "";
            }
        }
    }
}
