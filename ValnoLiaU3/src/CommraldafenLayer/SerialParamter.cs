/*
 * Settings holder for a serial port. The defaults are 9600 baud, 8 data bits, one stop bit, odd
 * parity, DTR and RTS enabled, interval timeout 100, timeout constant 50, timeout multiplier 20,
 * and port COM1. Nothing here opens or checks a port. Every setter stores whatever value it
 * receives, and the equality test in each setter only skips a repeated assignment of the same
 * value.
 */
using System;

namespace ValnoLia.U3.CommraldafenLayer
{
    public class SerialParamter
    {
        #region 成员变量和属性定义
        private UInt32 baudRate = 9600;
        public UInt32 BaudRate
        {
            set
            {
                if (baudRate == value)
                {
                    return; //no changes
                }

                baudRate = value;
            }
            get
            {
                return baudRate;
            }
        }

        private ByteSize byteSize = ByteSize.Bit_8;
        public ByteSize ByteSize
        {
            set
            {
                if (byteSize == value)
                {
                    return;
                }

                byteSize = value;
            }
            get
            {
                return byteSize;
            }
        }

        private StopBits stopBits = StopBits.OneStopBits;
        public StopBits StopBits
        {
            set
            {
                if (stopBits == value)
                {
                    return;
                }
                
                stopBits = value;
            }
            get
            {
                return stopBits;
            }
        }

        /// <summary>
        /// Odd parity is the default, so a caller that needs another parity must set it explicitly.
        /// </summary>
        private Parity parity = Parity.Odd;
        public Parity Parity
        {
            set
            {
                if (parity == value)
                {
                    return;
                }

                parity = value;
            }
            get
            {
                return parity;
            }
        }

        private DTRControl dtrControl = DTRControl.DTR_Enable;
        public DTRControl DTRControl
        {
            set
            {
                if (dtrControl == value)
                {
                    return;
                }

                dtrControl = value;
            }
            get
            {
                return dtrControl;
            }
        }

        private RTSControl rtsControl = RTSControl.RTS_Enable;
        public RTSControl RTSControl
        {
            set
            {
                if (rtsControl == value)
                {
                    return;
                }

                rtsControl = value;
            }
            get
            {
                return rtsControl;
            }
        }

        /// <summary>
        /// No unit or range is enforced on this or the other two timeout values; zero and negative
        /// numbers are stored as they are.
        /// </summary>
        private int intervalTimeout = 100;
        public int IntervalTimeout
        {
            set
            {
                if (intervalTimeout == value)
                {
                    return;
                }

                intervalTimeout = value;
            }
            get
            {
                return intervalTimeout;
            }
        }

        private int timeoutConstant = 50;
        public int TimeoutConstant
        {
            set
            {
                if (timeoutConstant == value)
                {
                    return;
                }

                timeoutConstant = value;
            }
            get
            {
                return timeoutConstant;
            }
        }

        private int timeoutMultiplier = 20;
        public int TimeoutMultiplier
        {
            set
            {
                if (timeoutMultiplier == value)
                {
                    return;
                }

                timeoutMultiplier = value;
            }
            get
            {
                return timeoutMultiplier;
            }
        }

        /// <summary>
        /// Not validated; null, or a name that does not start with COM, is kept as given.
        /// </summary>
        private String portName = "COM1";
        public String PortName
        {
            set
            {
                portName = value;
            }
            get
            {
                return portName;
            }
        }

        #endregion
        #region 成员函数定义

        /// <summary>
        /// Constructor of SerialParameter
        /// </summary>
        public SerialParamter()
        {            
        }

        /// <summary>
        /// Constructor of SerialParameter
        /// </summary>
        /// <param name="portNum">The number of the port</param>
        public SerialParamter(Int32 portNum)
        {
            // Builds the name from the number with no range check: 3 gives COM3 and -1 gives
            // COM-1. Every other setting keeps its default.
            portName = "COM" + portNum.ToString();
        }
        #endregion
    }
}
