/*
 * Holds the protocol's timing, retry and size settings with fixed defaults, shared as one static
 * instance. Current creates that instance with defaults on first use. CreateDescriptionByNode
 * replaces it with a new one carrying the given interval, edition and mode, so objects taken from
 * Current earlier keep their old values. Only RetryCount can be changed after creation.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace ValnoLia.U3.CommraldafenLayer
{
    public class ProtocolDescription
    {
        private byte protocolVersion=0;
        private bool crcFlage = true;
        /// <summary>
        /// Default wait in milliseconds, as CreateDescriptionByNode notes; the handshake has its
        /// own 500 ms default below.
        /// </summary>
        private int intervalTime = 8000;
        private int packetHeadLen=12;
        private int retryCount=3;
        private byte edition=1;
        private byte[] shakeHands=new byte[]{0x55,0x0,0x0,0x0,0x0};
        private int shakeHandsRetryCount=3;
        private int shakeHandsIntervalTime=500;
        private uint protocolMode=0;
        /// <summary>
        /// Default limit on the data bytes carried in one packet.
        /// </summary>
        private int maxDataByteCount=2048;
        /// <summary>
        /// Private, so instances come only from Current or CreateDescriptionByNode.
        /// </summary>
        private ProtocolDescription()
        {
        }
        public byte ProtocolVersion
        {
            get
            {
                return protocolVersion;
            }
        }
        public bool CRCFlage
        {
            get
            {
                return crcFlage;
            }
        }
        public int IntervalTime
        {
            get
            {
                return intervalTime;
            }
        }
        public int PacketHeadLen
        {
            get
            {
                return packetHeadLen;
            }
        }
        public int RetryCount
        {
            get
            {
                return retryCount;
            }
            set
            {
                retryCount = value;
            }
        }
        public byte Edition
        {
            get
            {
                return edition;
            }
        }
        public byte[] ShakeHands
        {
            get
            {
                return shakeHands;
            }
        }
        public int ShakeHandsRetryCount
        {
            get
            {
                return shakeHandsRetryCount;
            }
        }
        public int ShakeHandsIntervalTime
        {
            get
            {
                return shakeHandsIntervalTime;
            }
        }
        public uint ProtocolMode
        {
            get
            {
                return protocolMode;
            }
        }
        public int MaxDataByteCount
        {
            get
            {
                return maxDataByteCount;
            }
        }

        private static ProtocolDescription current = null;
        public static ProtocolDescription Current
        {
            get
            {
                if (current == null)
                {
                    current = new ProtocolDescription();
                }
                return current;
            }
        }
        /// <summary>
        /// Only the interval, edition and mode come from the arguments; every other field goes back
        /// to its default, including a RetryCount that was set on the old instance.
        /// </summary>
        public static ProtocolDescription CreateDescriptionByNode(int intervalTime , byte edition  , uint protocolMode)//interval time millisecond
        {

            current = new ProtocolDescription();
            current.intervalTime = intervalTime;
            current.edition = edition;
            current.protocolMode = protocolMode;
            return current;
        }
    }
}
