/*
 * Frames, sends and checks packets for a request/response device protocol over a serial, USB or
 * network device picked in the constructor. Outgoing packets are a fixed-length header (version
 * flags, 3-byte operation code, sequence, length, acknowledged sequence, state/type byte,
 * checksum) followed by optional content (section ID, command, data, CRC) built by CreateContent
 * and CreatePacket. Incoming packets are read header-first by Recevice, then validated by
 * PacketCheck through HeaderCheck and ContentCheck, and unpacked by ParsePacket. AckSeq and SeqID
 * hold the sequence state between calls; PacketCheck advances AckSeq, and ResetID clears both
 * before each public command.
 */
using System;
using System.Collections.Generic;

namespace ValnoLia.U3.CommraldafenLayer
{
    /// <summary>
    /// This protocol only contains the general packet
    /// ID-PS Protocol
    /// </summary>
    public abstract class GeneralProtocol : Protocol
    {
        #region Error define
        /// <summary>
        /// Result codes from the check methods; only the values handled in ThrowException cause an
        /// exception there, so Success, None, Refuse, Status, Abort and AckSeqEqual pass through it
        /// silently.
        /// </summary>
        protected enum Error
        {
            Success            = 0,
            CheckSum           = 1,     // Check sum error
            CRC                = 2,     // CRC error
            NoData             = 3,     // no data received
            NAK                = 4,     // received error code
            Refuse             = 5,     // NAK received: the device refuses
            None               = 6,     // no usable packet yet
            Password           = 249,   // password error
            Status             = 250,   // error device’s status
            Cancel             = 251,   // user cancel operation
            Abort              = 252,   // fatal error
            AckSeqEqual        = 253,     // ack seq equal
            PacketChaos        = 254,   // packet is chaos
            SessionID          = 255    // section ID is wrong
        }
        #endregion

        #region Members define

        /// <summary>
        /// Bytes that follow the 3-byte command in the last array given to CommandSplit; empty when
        /// that command was exactly 3 bytes long.
        /// </summary>
        private byte[] param = null;

        /// <summary>
        /// Single byte written at offset 0 of every outgoing header; InitialData fills it from the
        /// CRC flag and the protocol version.
        /// </summary>
        private byte[] versionFlags = new byte[1]{0};

        /// <summary>
        /// The operate type:command,password,continue,abort
        /// The different protocol contains the different status value
        /// </summary>
        private Dictionary<OperateType, byte[]> operateValue = new Dictionary<OperateType, byte[]>();

        /// <summary>
        /// Use the flag to judge if data body has the SectionID
        /// </summary>
        private bool hasSection = true;

        /// <summary>
        /// Save the packet sequence id received
        /// </summary>
        private byte[] ackSeq = new byte[2] { 0x00, 0x00 };

        /// <summary>
        /// Outgoing sequence counter; its bytes go to header offsets 4-5 and it is compared against
        /// the acknowledged sequence of incoming ACK/NAK packets.
        /// </summary>
        private SequenceID seqID = new SequenceID();

        #endregion

        #region Define general packet type
        /// <summary>
        /// Packet kind carried in header byte 10 together with the state value; None shares the
        /// value 0 with Inform.
        /// </summary>
        protected enum PacketType
        {
            Inform,
            Request,
            Response,
            Accepted,
            ACK,
            NAK,
            None = Inform   // data packets (Continue, Complete) carry type 0
        }
        #endregion

        #region Operation type enum

        /// <summary>
        /// Keys of OperateValue; GetOperateType maps a received 3-byte operation code back to one
        /// of these.
        /// </summary>
        protected enum OperateType
        {
            None     = 0,
            Command  = 1,
            Continue = 2,
            Password = 3,
            Abort    = 4,
            Cancel   = 5,
            Complete = 6
        }
        #endregion

        #region Define device status
        protected enum DeviceStatus
        {
            Normal                  = 0,
            PowerLow                = 0x01,
            UnknowError             = 0xFF
        }
        #endregion

        #region Constructor
        /// <summary>
        /// The param argument must be the parameter type matching dt, or the cast throws; for Net
        /// the address and port come from the shared connection status instead of param.
        /// </summary>
        public GeneralProtocol(DeviceType dt, object param)
        {
            switch (dt)
            {
                case DeviceType.COM:
                    Device = new SerialDevice((SerialParamter)param);
                    break;
                case DeviceType.USB:
                    Device = new USBDevice((USBParamter)param);
                    break;
                case DeviceType.Net:
                    // Only connection types 1 and 2 are accepted for a network device; any other
                    // value throws before a device is created.
                    if (commraldafen.ConnectionStatus.Instance.ConnType !=1 &&
                       commraldafen.ConnectionStatus.Instance.ConnType != 2)
                        throw new NotImplementedException();
                    Device = new NetWorkDevice(commraldafen.ConnectionStatus.Instance.IP, commraldafen.ConnectionStatus.Instance.Port);
                    break;
                default:
                    throw new ProtocolException("Undefined device interface type!");
            }

            // Runs after Device is set, so the flag byte and operation table exist before any
            // packet is built.
            InitialData();
        }
        #endregion

        #region Init Protocol Value
        /// <summary>
        /// Called once from the constructor; calling it again would throw, because Dictionary.Add
        /// rejects the keys that are already present.
        /// </summary>
        private void InitialData()
        {
            // 0x08 marks CRC use; DataConvert.ToByte then packs it with the protocol version into
            // the one version byte.
            byte flag = Description.CRCFlage ? (byte)0x08 : (byte)0x00;
            VersionFlags[0] = DataConvert.ToByte(flag, Description.ProtocolVersion, 4);

            OperateValue.Add(OperateType.Continue,new byte[3]{0, 0x20, 0x00});
            OperateValue.Add(OperateType.Complete,new byte[3]{0, 0x20, 0x01});
            OperateValue.Add(OperateType.Cancel,new byte[3]{0, 0x20, 0x02});
            OperateValue.Add(OperateType.Abort,new byte[3]{0, 0x20, 0x03});
            OperateValue.Add(OperateType.Password,new byte[3]{0, 0x20, 0x04});
            // Command has no fixed code; ByeBye, UpdateDateTime and CommandSplit overwrite this
            // entry before each use.
            OperateValue.Add(OperateType.Command, null);

        }
        #endregion

        #region Public Method

        #region Return to local
        /// <summary>
        /// Sends a Request with operation code 00 FF FF and no content, then waits up to 100 ms for
        /// a reply.
        /// </summary>
        public override void ByeBye()
        {
            // Each public command starts a fresh exchange, so sequence and acknowledged sequence
            // restart from their initial values.
            ResetID();

            OperateValue[OperateType.Command] = new byte[3] { 0x00, 0xFF, 0xFF };
            byte[] command = CreatePacket(OperateValue[OperateType.Command], SeqID.ToBytes(), AckSeq, (byte)PacketType.Request, 0, null);
            Device.Send(command);
            Recevice(100, out command);
        }
        #endregion

        #region Update date time
        public override void UpdateDateTime()
        {
            ResetID();

            OperateValue[OperateType.Command] = new byte[3] { 0x01, 0x00, 0x30 };

            DateTime time = DateTime.Now;
            time = time.ToLocalTime();
            // Produces a 14-character local timestamp, for example 20240102030405 for 03:04:05 on
            // 2 January 2024.
            string timeStr = time.ToString("yyyyMMddHHmmss");
           
            //Create the data area
            string timezone = "";
            byte[] dataTimezone = DataConvert.ToBytes(timezone);
            
            // Data area is a 1-byte timezone length, the timezone bytes and the timestamp; with
            // the empty timezone this is 0x00 followed by the 14 timestamp bytes, 15 bytes in all.
            byte[] dataTime = DataConvert.ToBytes(new byte[][] { DataConvert.ToBytes(dataTimezone.Length, 1), dataTimezone, DataConvert.ToBytes(timeStr) });
            // The command code appears twice: as the header operation code and again inside the
            // content after the section ID.
            byte[] command = CreatePacket(OperateValue[OperateType.Command], SeqID.ToBytes(), AckSeq,
                                (byte)PacketType.Request, 0, CreateContent(new byte[] { 0x01, 0x00, 0x30 }, dataTime));
            Device.Send(command);
            Recevice(100, out command);
        }
        #endregion

        #endregion

        #region Protected Method

        #region Props
        protected byte[] VersionFlags
        {
            get { return versionFlags; }
            set { versionFlags = value; }
        }
        protected Dictionary<OperateType, byte[]> OperateValue
        {
            get { return operateValue; }
        }

        protected byte[] Param
        {
            get { return param; }
            set { param = value; }
        }
         protected bool HasSection
        {
            get { return hasSection; }
            set { hasSection = value; }
        }

        protected byte[] AckSeq
        {
            get { return ackSeq; }
            set { ackSeq = value; }
        }

        protected SequenceID SeqID
        {
            get { return seqID; }
            set { seqID = value; }
        }

       
        #endregion

       /// <summary>
       /// Reads one packet: the fixed header first, then as many more bytes as the header's length
       /// field announces.
       /// </summary>
       protected byte[] Recevice()
        {
            byte[] header = Device.Recevice(Description.PacketHeadLen);

            // Null or short reads are returned unchanged so the caller can treat them as nothing
            // received.
            if (header == null || header.Length < 7)
                return header;

            // The length field sits at header offsets 6-7 in the reverse of the order
            // DataConvert.ToInt reads, hence the Reverse.
            byte[] data = DataConvert.ToBytes(header, 6, 7);
            Array.Reverse(data);

            int length = DataConvert.ToInt(data);
            if (length == 0)
                return header;

            // The length field excludes the 2 CRC bytes, which is why 2 is added; a field of 8
            // means 10 more bytes are read and appended to the header.
            return DataConvert.ToBytes(header, Device.Recevice(length + 2));
        }

        /// <summary>
        /// Polls Recevice() without pausing until a non-empty packet arrives or timeout
        /// milliseconds pass; at least one read is always attempted, even with a timeout of 0.
        /// </summary>
        protected bool Recevice(int timeout, out byte[] rcData)
        {
            DateTime start = DateTime.Now;
            while (true)
            {
                rcData = Recevice();
                if (rcData != null && rcData.Length != 0)
                    return true;

                // On timeout rcData is set to null and false is returned, so callers must check
                // the result before using the data.
                if ((DateTime.Now - start).TotalMilliseconds >= timeout)
                {
                    rcData = null;
                    return false;
                }
            }
        }

        protected void ResetID()
        {
            AckSeq = new byte[2] { 0x00, 0x00 };
            SeqID = new SequenceID();
        }

        /// <summary>
        /// Splits a raw command into its 3-byte operation code, stored as the Command entry, and
        /// the remaining bytes, stored in Param; fewer than 3 bytes or null throws.
        /// </summary>
        protected void CommandSplit(byte[] cmd)
        {
            if (cmd == null || cmd.Length < 3)
                throw new ProtocolException("Unidentify command[" + (cmd == null ? "" : DataConvert.ToString(cmd, true)) + "]");

            byte[] command= new byte[3];

            Array.Copy(cmd, 0, command, 0, 3);
            OperateValue[OperateType.Command] = command;

            // For a 7-byte cmd, len is 4 and Param receives bytes 3 through 6.
            int len = cmd.Length - 3;
            Param = new byte[len];
            Array.Copy(cmd, 3, Param, 0, len);
        }


        /// <summary>
        /// 创建数据包内容,包括SectionID、指令、数据、和校验和，如果HasSection值为True，自动增加SectionID，反之，不增加SectionID
        /// </summary>
        /// <param name="cmd"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        protected byte[] CreateContent(byte[] cmd, byte[] data)
        {
            int secLen = 0, cmdLen = 0, dataLen = 0;

            if (HasSection) secLen = 2;
            if (cmd != null && cmd.Length != 0) cmdLen = cmd.Length;
            if (data != null && data.Length != 0) dataLen = data.Length;

            // Layout is [section ID (2, only when HasSection)] [cmd] [data] [CRC (2)]; with a
            // section, a 3-byte cmd and 5 data bytes this gives 12 bytes.
            byte[] command = new byte[secLen + cmdLen + dataLen + 2];   //Mark:2 is byte length of CRC

            if (HasSection) Array.Copy(SectionID, 0, command, 0, secLen);
            if (cmd != null && cmd.Length != 0) Array.Copy(cmd, 0, command, secLen, cmdLen);
            if (data != null && data.Length != 0) Array.Copy(data, 0, command, secLen + cmdLen, dataLen);

            // CRC covers everything except its own two trailing bytes, matching what ContentCheck
            // recomputes on received packets.
            byte[] crc = DataCheck.CRC_CCITT_LSB(command, command.Length - 2);
            Array.Copy(crc, 0, command, command.Length - 2, 2);

            return command;
        }

        /// <summary>
        /// 创建数据包，组成为包头+附加数据
        /// </summary>
        /// <param name="oCode"></param>
        /// <param name="seq"></param>
        /// <param name="ackSeq"></param>
        /// <param name="pktType"></param>
        /// <param name="state"></param>
        /// <param name="data"></param>
        /// <returns></returns>
        protected byte[] CreatePacket(byte[] oCode, byte[] seq, byte[] ackSeq, byte pktType, byte state, byte[] data)
        {
            int dataLen = 0;
            if (data != null && data.Length != 0) dataLen = data.Length;

            // Content is appended directly after the header; the header is built in place in the
            // first PacketHeadLen bytes.
            byte[] buffer = new byte[Description.PacketHeadLen + dataLen];
            buffer[0] = VersionFlags[0];        //Ver

            Array.Copy(oCode, 0, buffer, 1, 3);
            Array.Copy(seq, 0, buffer, 4, 2); 

            // The length written excludes the 2 CRC bytes, so 12 bytes of content give a field
            // value of 10, byte-reversed into offsets 6-7.
            byte[] pDLen = DataConvert.ToBytes((dataLen > 0 ? dataLen - 2 : 0), 2);
            Array.Reverse(pDLen);

            Array.Copy(pDLen, 0, buffer, 6, 2);
            Array.Copy(ackSeq, 0, buffer, 8, 2);
            // State and packet type share byte 10; GetPacketType reads the type back from this
            // byte.
            buffer[10] = DataConvert.ToByte(state, pktType, 4);
            buffer[11] = DataCheck.Check_Sum(buffer, 0, 10);

            if (dataLen > 0)
                Array.Copy(data, 0, buffer, Description.PacketHeadLen, dataLen);

            return buffer;
        }

       

        /// <summary>
        /// Takes the packet type from the part of byte 10 that CreatePacket fills with pktType and
        /// converts it to a PacketType.
        /// </summary>
        protected PacketType GetPacketType(byte[] packet)
        {
            int pktType = DataConvert.ToInt(new byte[1] { DataConvert.ToByte(packet[10], 4, true) });
            return (GeneralProtocol.PacketType)DataConvert.ToEnum(typeof(PacketType), pktType);
        }

        /// <summary>
        /// Operation code 00 00 02 is reported as Command before the table is searched; otherwise
        /// the first table entry whose 3 bytes match offsets 1-3 wins, and None is returned when
        /// nothing matches.
        /// </summary>
        protected OperateType GetOperateType(byte[] packet)
        {
            if (DataConvert.Compare(packet, new byte[3] { 0x00, 0x00, 0x02 }, 1, 0, 3))
                return OperateType.Command;

            foreach (KeyValuePair<OperateType, byte[]> kv in OperateValue)
            {
                if (DataConvert.Compare(packet, kv.Value, 1, 0, 3))
                    return kv.Key;
            }

            return OperateType.None;
        }
        /// <summary>
        /// Error code check
        ///     - 0x00    OK
        ///     - 0x01    CheckSum Calibration 
        ///     - 0x02    CRC Calibration
        ///     - 0x03    Receive Data Timeout
        ///     - 0x04    Receive the packet of error code
        /// </summary>
        /// <param name="packet">The check packet</param>
        /// <returns></returns>
        protected virtual Error PacketCheck(byte[] packet, PacketType pt)
        {
            //Header Ckeck:CheckSum、 Sequence
            Error error = HeaderCheck(packet, pt);
            // Content is only checked once the header passes, so a checksum or sequence error is
            // reported first.
            if (error == Error.Success)
            {
                //Content Check
                error = ContentCheck(packet);

                // Only a fully valid Inform, Request, Response or Accepted packet moves AckSeq
                // forward; the stored value is echoed in later headers and used by the next
                // HeaderCheck.
                if((int)error==0 && pt != PacketType.ACK && pt != PacketType.NAK )
                    Array.Copy(packet, 4, AckSeq, 0, 2);

            }
            return error; 
        }

        /// <summary>
        /// Returns CheckSum when byte 11 disagrees with the recomputed header checksum; otherwise
        /// checks the sequence fields, which differ by packet type.
        /// </summary>
        protected virtual Error HeaderCheck(byte[] packet, PacketType pt)
        {
            byte DCRC = DataCheck.Check_Sum(packet, 0, 10);

            if (DCRC != packet[11])
                return Error.CheckSum;

            // ACK and NAK must acknowledge our own sequence number: offsets 8-9 are byte-swapped
            // and compared with SeqID, where a result of 0 counts as a match.
            if (pt == PacketType.ACK || pt == PacketType.NAK)
            {
                int s = SeqID.Equal(new byte[2] { packet[9],packet[8] });
                if (s == 0)
                    return Error.Success;
                else
                    return Error.PacketChaos;
            }

            // Both numbers are byte-swapped before conversion; the incoming sequence must be
            // larger than the stored one, e.g. stored 5 and incoming 6 passes, 5 gives AckSeqEqual
            // (a repeat), 4 gives PacketChaos.
            int id1 = DataConvert.ToInt(new byte[2] { AckSeq[1], AckSeq[0]});
            int id2 = DataConvert.ToInt(new byte[2] { packet[5], packet[4] });

            if (id1 == id2)
                return Error.AckSeqEqual;
            
            if (id1 < id2)
                return Error.Success;
            
            // Allows the wrap-around from 0xFFFF to 1.
            if (id1 == 0xFFFF && id2 == 1)
                return Error.Success;

            return Error.PacketChaos;
        }

        /// <summary>
        /// A packet with no bytes beyond the header passes without any content check.
        /// </summary>
        protected virtual Error ContentCheck(byte[] packet)
        {
            //Content Check, 
            if (packet.Length > Description.PacketHeadLen)
            {
                // Content excludes the trailing 2 CRC bytes; it still begins with the section ID
                // when HasSection is set.
                byte[] content = new byte[packet.Length - Description.PacketHeadLen - 2];
                Array.Copy(packet, Description.PacketHeadLen, content, 0, content.Length);

                byte[] crc = DataCheck.CRC_CCITT_LSB(content, content.Length);
                if (!DataConvert.Compare(crc, packet, 0, packet.Length - 2, 2))
                    return Error.CRC;

                // Section ID is compared only after the CRC matches, so a corrupted packet reports
                // CRC, not SessionID.
                if (HasSection && !DataConvert.Compare(content, SectionID, 0, 0, 2))
                    return Error.SessionID;
            }
            return Error.Success;
        }

        /// <summary>
        /// According to the error code, throw fatal error
        /// </summary>
        /// <param name="errNo"></param>
        protected void ThrowException(Error err, byte[] packet)
        {
            // For NAK the message shows byte 10 as the returned code; for Password, byte 1 of the
            // packet is shown as the number of tries left.
            switch (err)
            {
                case GeneralProtocol.Error.NoData:
                    throw new ProtocolException("Receiving data timeout!");
                case GeneralProtocol.Error.CheckSum:
                    throw new ProtocolException("Check Sum Calibration failure about the returned header from Equipment!");
                case GeneralProtocol.Error.PacketChaos:
                    throw new ProtocolException("Commraldafen chaos!The returned packet can't be processed!");
                case GeneralProtocol.Error.CRC:
                    throw new ProtocolException("CRC Calibration failure about the returned data from Equipment!");
                case GeneralProtocol.Error.SessionID:
                    throw new ProtocolException("Commraldafen chaos!Uncorrelated SessionID!");
                case GeneralProtocol.Error.Cancel:
                    throw new ProtocolException("The operation had been canceled by the equipment");
                case GeneralProtocol.Error.NAK:
                    throw new ProtocolException("Equipment return the error code [" + packet[10].ToString("X2") + "]");
                case GeneralProtocol.Error.Password:
                    throw new ProtocolException("Password Error! You can try " + packet[1].ToString() + " times again!");
            }
        }

        /// <summary>
        /// Receive Data Packet
        /// </summary>
        /// <returns></returns>
        protected byte[] ParsePacket(byte[] packet, int dLen)
        {
            // dLen is the expected size of the bare data, i.e. the packet minus the header, a
            // 2-byte section ID and the 2-byte CRC; -1 skips this size check.
            if (dLen != -1 && (packet.Length - Description.PacketHeadLen - 4 != dLen))
                throw new ProtocolException("Data in the packet is wrong");

            // len counts the non-data bytes in the content: the 2-byte CRC, plus the 2-byte
            // section ID when HasSection is true.
            int len = HasSection ? 4 : 2;

            if (packet == null || packet.Length <= Description.PacketHeadLen + len)
                return new byte[0];

            byte[] data = new byte[packet.Length - len - Description.PacketHeadLen];

            // Copying starts after the section ID when there is one; with a section and 5 data
            // bytes, the packet has PacketHeadLen+9 bytes and 5 bytes are copied from offset
            // PacketHeadLen+2.
            Array.Copy(packet, Description.PacketHeadLen + (len - 2), data, 0, data.Length);

            return data;
        }

        protected void DeviceStatusProcess(int state)
        {
            // Only 0 returns normally; 0x04 reports a locked device and every other value throws a
            // generic device error.
            switch (state)
            {
                case (int)DeviceStatus.Normal:
                    break;
                case 0x04:
                    throw new ProtocolException("The device had been locked! Please get the help from suppliers", state);
                case (int)DeviceStatus.UnknowError:
                    throw new ProtocolException("An unknow error has happened in the equipment", state);
                default:
                    throw new ProtocolException("An unknow error has happened in the equipment", state);
            }
        }

        /// <summary>
        /// Always throws; 0 means the device cancelled the operation, and every other code gives
        /// the unknown-error message.
        /// </summary>
        protected void AbortError(int error)
        {
            switch (error)
            {
                case 0: throw new ProtocolException("The operation had been canceled by the equipment");
                case 0xFF: throw new ProtocolException("An unknow error has happened in the equipment!" + Environment.NewLine + "The operation had been canceled by the equipment!");
                default: throw new ProtocolException("An unknow error has happened in the equipment!" + Environment.NewLine + "The operation had been canceled by the equipment!");
            }
        }
        #endregion
    }
}
