using System;
using PelsaVan.Business;

namespace View.Common
{
    /// <summary>
    /// Addresses as the web pages show them. A 2-tone address is stored as "kind,code1,code2":
    /// kind 0 is a voice tag tone (both codes), kind 1 a card number tone (the first code only).
    /// </summary>
    public static class CommonFunction
    {
        /// <summary>
        /// "0,12,34" gives "12-34" and "1,12,0" gives "12"; an address of another form is shown
        /// as it is.
        /// </summary>
        public static string Format2ToneWebDisplay(string address)
        {
            string[] codes = address.Split(',');
            if (codes.Length != 3)
                return address;
            return codes[0] == "1" ? codes[1] : codes[1] + "-" + codes[2];
        }

        /// <summary>
        /// The 2-tone address of a P25 trunking sub-group with its detection type, e.g.
        /// "12-34 (Type 2)" for P25TSubGroup_TwoToneType2.
        /// </summary>
        public static string FormatP25TSubGroupTwoToneWebDisplay(ProtocolType type, string address)
        {
            string detection = type == ProtocolType.P25TSubGroup_TwoToneType2 ? "Type 2" : "Type 1";
            return Format2ToneWebDisplay(address) + " (" + detection + ")";
        }

        /// <summary>
        /// A unit address of a P25 trunking sub-group in decimal and hexadecimal, as the pages
        /// show the other IDs: "100 (DEC)&lt;br /&gt;64 (HEX)".
        /// </summary>
        public static string FormatP25TSubGroupUniAddrWebDisplay(string address)
        {
            return address + " (DEC)<br />" + Convert.ToInt64(address).ToString("X") + " (HEX)";
        }
    }
}
