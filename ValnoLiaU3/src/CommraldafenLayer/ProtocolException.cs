using System;
using System.Runtime.Serialization;

namespace ValnoLia.U3.CommraldafenLayer
{
    /// <summary>
    /// Protocol Exception
    /// </summary>
    public class ProtocolException : Exception, ISerializable
    {
        /// <summary>
        /// -1 means no code was given, and the message then omits the ErrorCode line.
        /// </summary>
        private int errorCode;

        /// <summary>
        /// Constructor of ProtocolException
        /// </summary>
        public ProtocolException()
        {
            errorCode = -1;
        }

        /// <summary>
        /// Constructor of ProtocolException
        /// </summary>
        /// <param name="message">The exception message</param>
        public ProtocolException(String message)
            : base(message)
        {
            errorCode = -1;
        }

        /// <summary>
        /// Constructor of ProtocolException
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="innerException">The inner exception</param>
        public ProtocolException(String message, Exception innerException)
            : base(message, innerException)
        {
            errorCode = -1;
        }

        /// <summary>
        /// Constructor of ProtocolException
        /// </summary>
        /// <param name="message">The exception message</param>
        /// <param name="errorCode">The error code</param>
        public ProtocolException(String message, Int32 errorCode)
            : base(message)
        {
            this.errorCode = errorCode;
        }

        /// <summary>
        /// Get the error code
        /// </summary>
        public Int32 ErrorCode
        {
            get { return errorCode; }
        }

        /// <summary>
        /// Gets a message that describes the current exception.
        /// </summary>
        public override string Message
        {
            get
            {
                String msg = base.Message;
                // A code of -1 passed explicitly looks the same as no code and is not shown. For
                // example, code 5 adds a new line "ErrorCode: 5".
                if (errorCode != -1)
                {
                    msg += Environment.NewLine + "ErrorCode: " + errorCode.ToString();
                }
                return msg;
            }
        }

        #region ISerializable 成员

        void ISerializable.GetObjectData(SerializationInfo info, System.Runtime.Serialization.StreamingContext context)
        {
            // The code is stored under the name "ErrorCode" before the base exception data is
            // added.
            info.AddValue("ErrorCode", errorCode);
            base.GetObjectData(info, context);
        }

        #endregion
    }
}
