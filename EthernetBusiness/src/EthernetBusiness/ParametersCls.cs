/*
 * Public static sizes of each header field, and their sum as headLength.
 */
namespace EthernetBusiness
{
    public static class ParametersCls
    {
        public static bool isChange = true;
        public static int dataLength = 2;
        public static int opCode = 6;
        public static int from = 2;
        public static int to = 2;
        public static int sessionId = 4;
        public static int totalPackage = 1;
        public static int packetNumber = 1;
        public static int headCRC = 2;
        public static int bodyCRC = 2;

        /// <summary>
        /// Static initialisers run in textual order, so this is computed once after the fields
        /// above: 2+6+2+2+4+1+1+2+2 = 22; later changes to them do not update it.
        /// </summary>
        public static int headLength = dataLength + opCode + from + to + sessionId + totalPackage + packetNumber + headCRC + bodyCRC;

    }
}
