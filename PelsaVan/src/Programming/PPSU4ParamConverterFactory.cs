/*
 * Chooses a PPSU4ParamConverterBase subclass from a database version label and builds it over the
 * given PPS database file. A caller passes a label such as "DBV1.03" and gets back a new
 * converter, or null when the label matches no case, so the result must be checked before use. The
 * factory keeps no state, and nothing is cached between calls.
 */
using PelsaVan.Programming.version;

namespace PelsaVan.Programming
{
    public class PPSU4ParamConverterFactory
    {
        /// <summary>
        /// Matching is exact and case-sensitive, so "dbv1.03" or "DBV1.3" match nothing, and
        /// ppsDBFile is passed unchanged to the chosen constructor.
        /// </summary>
        public static PPSU4ParamConverterBase CreateConverterByDBVersion(string dbVersion, string ppsDBFile)
        {
            // Stays null when no case matches, and a null dbVersion also matches nothing, so null
            // is returned instead of an exception being thrown.
            PPSU4ParamConverterBase converter = null;
            switch (dbVersion)
            {
                // Labels follow the pattern "DBV1.nn", and for most of them the converter suffix
                // 01Pnn repeats the two-digit minor number; for example, "DBV1.12" builds
                // PPSU4ParamConverter_01P12.
                case "DBV1.00":
                    converter = new PPSU4ParamConverter_01P00(ppsDBFile);
                    break;
                case "DBV1.01":
                    converter = new PPSU4ParamConverter_01P01(ppsDBFile);
                    break;
                case "DBV1.02":
                    converter = new PPSU4ParamConverter_01P02(ppsDBFile);
                    break;
                case "DBV1.03":
                    converter = new PPSU4ParamConverter_01P03(ppsDBFile);
                    break;
                case "DBV1.04":
                    converter = new PPSU4ParamConverter_01P04(ppsDBFile);
                    break;
                case "DBV1.05":
                    converter = new PPSU4ParamConverter_01P05(ppsDBFile);
                    break;
                case "DBV1.06":
                    converter = new PPSU4ParamConverter_01P06(ppsDBFile);
                    break;
                case "DBV1.07":
                    converter = new PPSU4ParamConverter_01P06(ppsDBFile);
                    break;
                case "DBV1.08":
                    converter = new PPSU4ParamConverter_01P08(ppsDBFile);
                    break;
                case "DBV1.09":
                    converter = new PPSU4ParamConverter_01P09(ppsDBFile);
                    break;
                case "DBV1.10":
                    converter = new PPSU4ParamConverter_01P10(ppsDBFile);
                    break;
                case "DBV1.11":
                    converter = new PPSU4ParamConverter_01P11(ppsDBFile);
                    break;
                case "DBV1.12":
                    converter = new PPSU4ParamConverter_01P12(ppsDBFile);
                    break;
                case "DBV1.13":
                    converter = new PPSU4ParamConverter_01P13(ppsDBFile);
                    break;
                case "DBV1.14":
                    converter = new PPSU4ParamConverter_01P14(ppsDBFile);
                    break;
                case "DBV1.15":
                    converter = new PPSU4ParamConverter_01P15(ppsDBFile);
                    break;
                case "DBV1.16":
                    converter = new PPSU4ParamConverter_01P16(ppsDBFile);
                    break;
                case "DBV1.17":
                    converter = new PPSU4ParamConverter_01P17(ppsDBFile);
                    break;
                case "DBV1.18":
                    converter = new PPSU4ParamConverter_01P18(ppsDBFile);
                    break;
                case "DBV1.19":
                    converter = new PPSU4ParamConverter_01P19(ppsDBFile);
                    break;
                case "DBV1.20":
                    converter = new PPSU4ParamConverter_01P20(ppsDBFile);
                    break;
                case "DBV1.21":
                    converter = new PPSU4ParamConverter_01P21(ppsDBFile);
                    break;
                case "DBV1.22":
                    converter = new PPSU4ParamConverter_01P22(ppsDBFile);
                    break;
                case "DBV1.23":
                    converter = new PPSU4ParamConverter_01P23(ppsDBFile);
                    break;
                case "DBV1.24":
                    converter = new PPSU4ParamConverter_01P24(ppsDBFile);
                    break;
                case "DBV1.25":
                    converter = new PPSU4ParamConverter_01P25(ppsDBFile);
                    break;
                case "DBV1.26":
                    converter = new PPSU4ParamConverter_01P26(ppsDBFile);
                    break;
                case "DBV1.27":
                    converter = new PPSU4ParamConverter_01P27(ppsDBFile);
                    break;
                case "DBV1.28":
                    converter = new PPSU4ParamConverter_01P28(ppsDBFile);
                    break;
                // "DBV1.29" is the highest label handled, so any newer label falls through to null
                // unless a case is added here.
                case "DBV1.29":
                    converter = new PPSU4ParamConverter_01P29(ppsDBFile);
                    break;
            }

            // The concrete converter is returned typed as PPSU4ParamConverterBase, so callers
            // reach it only through the base class members.
            return converter;
        }
    }
}
