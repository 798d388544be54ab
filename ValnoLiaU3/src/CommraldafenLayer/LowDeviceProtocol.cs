/*
 * Runs a sequenced packet exchange with a device over Device, with retries, using the packet
 * helpers it inherits from HighDeviceProtocol. Read, Write, HandsShake and Command each reset IDs
 * and build a Request packet. They then use the private send-and-receive helpers, which retry up
 * to a given count and turn each reply into an Error through PacketCheck and HeaderCheck. Reads
 * answer each Continue data packet with an ACK, or a NAK on a bad packet, until a Complete packet
 * arrives. Writes send the data in chunks of at most MaxDataByteCount bytes, wait for each ACK,
 * and end with a Complete packet that gets no reply. A status byte of 0x04 in the first Response
 * makes the exchange ask for a password through OnInputPassword, and ReceviceException turns any
 * result other than Success into the matching handler or exception.
 */
using System;
using System.Runtime.InteropServices; //using DllImport
using System.Threading; //using Thread
using System.Net; //tcp/ip commraldafen
using System.Net.Sockets; //tcp/ip commraldafen
using System.IO; //using File share

namespace ValnoLia.U3.CommraldafenLayer
{
    public class LowDeviceProtocol : HighDeviceProtocol
    {
        public LowDeviceProtocol(DeviceType dt, object param)
            : base(dt, param)
        {
        }

        /// <summary>
        /// Sends the command, learns the expected total length from the Response, then collects
        /// each Continue payload into a stream until a Complete packet ends the transfer. It throws
        /// ProtocolException if the payloads would go past that length or fall short of it. For
        /// example, with a length of 3000 and chunks of 2048 and 952, the second chunk brings
        /// rcDataIndex to exactly 3000, and the Complete packet that follows ends the loop.
        /// </summary>
        public override byte[] Read(byte[] cmd, int length)
        {
            // These calls must run before the first packet is built, since the packets below read
            // SeqID and Param.
            ResetID();
            CommandSplit(cmd);
            CreateSequenceID();

            HasSection = true;

            int interval = Description.IntervalTime;
            int retry = Description.RetryCount;
            byte[] rcData = null;
            int readLen = 0;
            int rcDataIndex = 0;

            byte[] pk = CreatePacket(OperateValue[OperateType.Command], SeqID.ToBytes(), new byte[] { 0, 0 }, (byte)PacketType.Request, 0, CreateContent(Param, null));
            byte[] ackNak;
            // The ACK and NAK are built together from the same SeqID; ReadData sends the NAK when
            // a data packet fails its checks.
            byte[] ack = CreateACKPacket(out ackNak);
            // On success, ReadRequest has already answered the Response and received the first
            // data packet, which comes back raw in rcData.
            Error err = ReadRequest(pk, ack, interval, retry, out rcData, out readLen);//send command and read length
            ReceviceException(err, rcData);//check result of read request
            if (readLen < 0)
            {
                throw new ProtocolException("The length of the received data is invalid");
            }
            // The first data packet goes to ReadData as data, so it is checked without sending
            // another ACK; later passes set data to null, so ReadData sends the ACK and waits.
            byte[] data = rcData;
            MemoryStream rcDataByte = new MemoryStream();
            
            while (true)
            {
                err = ReadData(ack, ackNak, interval, retry, out rcData, data);
                // A Complete packet ends the loop and its payload is not added to the result.
                OperateType ot = GetOperateType(rcData);
                if (ot == OperateType.Complete)  
                {
                    break;
                }
                ReceviceException(err, rcData);//check result of read data
                rcData = ParsePacket(rcData, -1);
                // Stops a device that sends more than it announced: with readLen 3000 and 2048
                // bytes already stored, a 1000-byte chunk gives 3048 and throws.
                if (readLen < rcData.Length + rcDataIndex)
                {
                    throw new ProtocolException("The length of the received data exceed specific length");
                }
                rcDataByte.Write(rcData, 0, rcData.Length);
                rcDataIndex += rcData.Length;
                data = null;
                // Rebuilt on each pass from SeqID, so the next ACK or NAK carries the SeqID
                // current at that point.
                ack = CreateACKPacket(out ackNak);            
            }

            // Complete arrived early: fewer bytes than the announced length is a protocol error,
            // while an exact match returns the bytes.
            if (rcDataIndex < readLen)
            {
                throw new ProtocolException("The length of the received data fewer than the specific length");
            }

            return rcDataByte.ToArray();
        }

        /// <summary>
        /// Sends a Request carrying Param and the four-byte data length, then the data as Continue
        /// packets of at most MaxDataByteCount bytes, each of which must be acknowledged, and
        /// finally a Complete packet. Errors are raised as exceptions by ReceviceException, so the
        /// method either returns true or throws. For 5000 bytes and a maximum of 2048, the chunks
        /// are 2048, 2048 and 904 bytes.
        /// </summary>
        public override bool Write(byte[] cmd, byte[] data)
        {
            //no data to send then throw exception
            if (data == null || data.Length == 0)
            {
                throw new ProtocolException("None of the data to send!");
            }       

            ResetID();
            CommandSplit(cmd);
            CreateSequenceID();
            
            HasSection = true;

            int interval = Description.IntervalTime;
            int retry = Description.RetryCount;
            int maxLen = Description.MaxDataByteCount;
            int writeLen = data.Length;
            int dataIndex = 0;

            byte[] pk = CreatePacket(OperateValue[OperateType.Command], SeqID.ToBytes(), new byte[] { 0, 0 }, (byte)PacketType.Request, 0, CreateContent(Param, DataConvert.ToBytes(writeLen, 4, true)));
            // The first chunk is built before the request so WriteRequest can send it right after
            // the Response; dataIndex now points past it.
            byte[] packet = CreateDataPacket(data, maxLen, ref dataIndex);
            byte[] rcData;
            int waitTime = 0;//wait time equals to write data consuming time * (the device write speed can be limit to 256KB/s)
            // Extra wait for the first Response, counting data at 262144 bytes per second and
            // doubling the time: 524288 bytes give 524288 * 2 * 1000 / 262144 = 4000 ms. Because
            // the float cast comes first, the product is computed in float and does not overflow
            // int for large data.
            waitTime = (int)((float)data.Length * 2 * 1000 / (262144));//delay sending the command if the data length is so long
            Error err = WriteRequest(pk, interval, retry, packet, out rcData, waitTime);
            ReceviceException(err, rcData);//check result of write request

            // WriteFirstData returns Success on either an ACK or a NAK, so its raw reply is passed
            // in as data and checked here as an ACK; any other result makes WriteData resend the
            // first chunk.
            err = WriteData(packet, interval, retry, out rcData, rcData);//process data if not the last one
            ReceviceException(err, rcData);

            // Each pass sends the next chunk and waits for its ACK; CreateDataPacket advances
            // dataIndex until it reaches writeLen.
            while (dataIndex < writeLen)
            {
                packet = CreateDataPacket(data, maxLen, ref dataIndex);
                err = WriteData(packet, interval, retry, out rcData, null);//process data if not the last one
                ReceviceException(err, rcData);
            }

            //the last packet,neednot response from terminal
            packet = CreatePacket(OperateValue[OperateType.Complete], SeqID.ToBytes(), new byte[] { 0, 0 }, (byte)PacketType.Inform, (byte)0, CreateContent(null, null));
            // Sent once, after the last chunk has been acknowledged, with no wait for a reply.
            Device.Send(packet);            

            return true;
        }
        /// <summary>
        /// Sends a Request with an empty three-byte command and a status byte, retrying up to
        /// ShakeHandsRetryCount times, and builds HandsShakeInfo from the first good Response.
        /// Cancel, Abort, a payload under three bytes, or running out of retries gives null.
        /// Exceptions are swallowed, and each one counts as one try.
        /// </summary>
        public override HandsShakeInfo HandsShake()
        {
            ResetID();
            OperateValue[OperateType.Command] = new byte[3];

            // Handshake packets are built with HasSection false, while Read, Write and Command set
            // it to true.
            HasSection = false;

            int interval = Description.ShakeHandsIntervalTime;
            int retry = Description.ShakeHandsRetryCount;
            int rTime = 0;
            // The edition goes in the high four bits and 0x02 in the low four: with Edition 1 the
            // byte is (1 << 4) | 0x02 = 0x12.
            byte status = (byte)((Description.Edition << 4) | (0x02));
            byte[] pk = CreatePacket(OperateValue[OperateType.Command], SeqID.ToBytes(), new byte[] { 0, 0 }, (byte)PacketType.Request, 0, CreateContent(new byte[] { 0, 0, status }, null));
            do
            {
                try
                {
                    byte[] rcData;
                    switch (Request(pk, interval,out rcData))
                    {
                        case Error.Cancel:
                        case Error.Abort:
                            return null;
                        case Error.Success:
                            rcData = ParsePacket(rcData, -1);
                            if (rcData == null || rcData.Length < 3)
                            {
                                return null;
                            }
                            byte[] info = new byte[rcData.Length - 3];
                            Array.Copy(rcData, 3, info, 0, info.Length);

                            // The first two payload bytes are swapped before
                            // BitConverter.ToUInt16, which reads in the machine's byte order.
                            byte[] setlen = new byte[2];
                            setlen[0] = rcData[1];
                            setlen[1] = rcData[0];

                            // The third payload byte is passed twice, once through
                            // DataConvert.ToByte with 4 and true and once masked to its low four
                            // bits; the bytes from index 3 onward form the info block.
                            return new HandsShakeInfo((ushort)BitConverter.ToUInt16(setlen, 0), DataConvert.ToByte(rcData[2], 4, true), (ushort)(rcData[2] & 0x0F), 0, info);                    
                        default:
                            break;
                    }
                    

                }
                catch
                {

                }
                finally
                {
                    ++rTime;
                }
            }
            while (rTime < retry);
            return null;
        }
        /// <summary>
        /// Sends one Request and waits once for any reply, with no retries and no PacketCheck. It
        /// returns 0 when the reply is not a NAK, and -1 for no reply, a NAK or an exception.
        /// </summary>
        public override  int Command(byte[] cmd)
        {
            ResetID();
            CommandSplit(cmd);
            CreateSequenceID();   

            HasSection = true;

            byte[] pk = CreatePacket(OperateValue[OperateType.Command], SeqID.ToBytes(), new byte[] { 0, 0 }, (byte)PacketType.Request, 0, CreateContent(Param, null));

            Device.Send(pk);
            try
            {
                byte[] rcData;
                Recevice(Description.IntervalTime, out rcData);//wait for response
                if (rcData == null)
                {
                    return -1;
                }                
                PacketType pt = GetPacketType(rcData);
                //NAK
                if (pt == PacketType.NAK)
                {
                    return -1;
                }                
                //Accepted
                return 0;
                
            }
            catch
            {
                return -1;
            }
        }
         #region Send and receive function

        /// <summary>
        /// One send and one wait, then the reply is checked against the expected type recPT. No
        /// reply gives NoData, and any exception, including one from PacketCheck, gives PacketChaos
        /// instead of propagating.
        /// </summary>
        private Error SendRecevice(byte[] packet, int timeout, PacketType recPT, out byte[] rcData)
        {
            rcData = null;
            try
            {
                Device.Send(packet);
                if (!Recevice(timeout, out rcData))
                {
                    return Error.NoData;
                }
                return PacketCheck(rcData, recPT);
            }
            catch
            {
                return Error.PacketChaos;
            }
        }

        private Error Request(byte[] packet, int timeout, out byte[] rcData)
        {
            return SendRecevice(packet, timeout, PacketType.Response, out rcData);
        }

        /// <summary>
        /// Abort and Cancel are recognised from the operation before anything else, whatever type
        /// was expected, and a Cancel is answered with a Cancel Response. Otherwise the operation
        /// must fit the expected type: Command for request, response, accepted, ACK and NAK, and
        /// Continue or Complete for Inform. The base check then gets the packet's own type, not the
        /// expected one.
        /// </summary>
        protected override Error PacketCheck(byte[] packet, PacketType pType)
        {
            OperateType ot = GetOperateType(packet);
            PacketType pt = GetPacketType(packet);
            if (ot == OperateType.Abort) return Error.Abort;
            if (ot == OperateType.Cancel)
            {
                Device.Send(CreatePacket(OperateValue[OperateType.Cancel], SeqID.ToBytes(), new byte[] { 0x0, 0x0 }, (byte)PacketType.Response, 0, CreateContent(null, null)));
                return Error.Cancel;
            }
            switch (pType)
            {
                case PacketType.Request:
                case PacketType.Response:
                case PacketType.Accepted:
                case PacketType.ACK:
                case PacketType.NAK:
                    if (ot != OperateType.Command)
                    {
                        return Error.PacketChaos;
                    }
                    break;
                case PacketType.Inform:
                    if (ot != OperateType.Continue && ot != OperateType.Complete)
                    {
                        return Error.PacketChaos;
                    }
                    break;
            }                     
            return base.PacketCheck(packet, pt);
        }

        /// <summary>
        /// Checks the checksum byte 11 against Check_Sum over the leading header bytes. For packets
        /// other than ACK and NAK, it then compares the sequence number in bytes 4 and 5 with
        /// AckSeq, with both byte-swapped the same way. An equal number marks a repeat
        /// (AckSeqEqual), a higher one is accepted, and a lower one gives PacketChaos. An ACK
        /// passes, and a NAK gives Refuse.
        /// </summary>
        protected override Error HeaderCheck(byte[] packet,PacketType pt)
        {
            byte checkSum = DataCheck.Check_Sum(packet,0,10);
            if (packet[11] != checkSum) //验和校正
                return Error.CheckSum;
            if (pt != PacketType.ACK && pt != PacketType.NAK)
            {
                byte[] ack = new byte[2];
                ack[0] = AckSeq[1];
                ack[1] = AckSeq[0];
                int ackseq = DataConvert.ToInt(ack);
                byte[] rcack = new byte[2];
                rcack[0] = packet[5];
                rcack[1] = packet[4];
                int seq = DataConvert.ToInt(rcack);
                if (ackseq == seq)
                {
                    return Error.AckSeqEqual;
                }
                else if (ackseq < seq)
                {
                    return Error.Success;
                }
                return Error.PacketChaos;                
            }
            return pt == PacketType.NAK ? Error.Refuse : Error.Success;
        }

        /// <summary>
        /// Both packets carry the same SeqID and no content; the overload below returns only the
        /// ACK.
        /// </summary>
        private byte[] CreateACKPacket(out byte[] nak)
        {
            byte[] seqID = SeqID.ToBytes();
            nak = CreatePacket(OperateValue[OperateType.Command], seqID, new byte[] { 0x0, 0x0 }, (byte)PacketType.NAK, 0, null);
            return CreatePacket(OperateValue[OperateType.Command], seqID, new byte[] { 0x0, 0x0 }, (byte)PacketType.ACK, 0, null);
        }
        private byte[] CreateACKPacket()
        {
            byte[] nak;
            return CreateACKPacket(out nak);
        }

        /// <summary>
        /// Copies the next min(maxLen, remaining) bytes from index into a Continue Inform packet
        /// and moves index past them. With 5000 bytes, index 4096 and maxLen 2048, it takes 904
        /// bytes and index becomes 5000; when index already equals the length, the packet carries
        /// no data.
        /// </summary>
        private byte[] CreateDataPacket(byte[] data, int maxLen, ref int index)
        {
            int ldl = data.Length;
            ldl = ((ldl - index) > maxLen) ? maxLen : (ldl - index);
            byte[] buffer = new byte[ldl];
            Array.Copy(data, index, buffer, 0, ldl);
            byte[] packet = CreatePacket(OperateValue[OperateType.Continue], SeqID.ToBytes(), new byte[] { 0, 0 }, (byte)PacketType.Inform, 0, CreateContent(null, buffer));
            index += ldl;
            return packet;
        }

        /// <summary>
        /// For Status, packet is the parsed Response payload left by ReadRequest or WriteRequest,
        /// so packet[0] is the device's status byte. For Abort, the raw packet is parsed first and
        /// its first payload byte goes to AbortError.
        /// </summary>
        private void ReceviceException(Error err,byte[] packet)
        {
            switch(err)
            {
                case Error.Success:
                    break;
                case Error.Abort:
                    byte[] pkdata = ParsePacket(packet, -1);
                    AbortError(pkdata[0]);
                    break;
                case Error.Status:
                    DeviceStatusProcess(packet[0]);
                    break;
                default:
                    ThrowException(err, packet);
                    break;
            }

        }

        /// <summary>
        /// Retries the Request until a Response arrives, reads the status byte and the four-byte
        /// length after it, then lets ReadResponse answer it. Any status other than 0 or 0x04 stops
        /// at once with Status, leaving the parsed payload in rcData. Cancel, Abort, Success and
        /// Password also return at once; other results try again until retry runs out.
        /// </summary>
        private Error ReadRequest(byte[] packet, byte[] ack, int timeout, int retry, out byte[] rcData, out int readLen)
        {
            int reTime = 0;
            Error err = Error.Success;
            rcData = null;
            readLen = 0;
            do
            {
                try
                {
                    err = Request(packet, timeout, out rcData);//wait for response
                    switch (err)
                    {
                        case Error.Cancel:
                        case Error.Abort:
                            return err;
                        case Error.Success:
                            rcData = ParsePacket(rcData, -1);
                            if (rcData[0] != 0 && rcData[0] != 0x04)
                            {
                                return Error.Status;
                            }
                            byte[] len = new byte[4];
                            Array.Copy(rcData, 1, len, 0, len.Length);
                            // The four length bytes are reversed before DataConvert.ToInt reads
                            // them.
                            Array.Reverse(len);
                            readLen = DataConvert.ToInt(len);

                            // On Success this replaces rcData with the first raw data packet,
                            // which Read passes to ReadData.
                            err = ReadResponse(ack, timeout, retry, rcData[0], out rcData);
                            if (err == Error.Success)
                            {
                                return Error.Success;
                            }
                            if (err == Error.Password)
                            {
                                return Error.Password;
                            }
                            break;
                        default:
                            break;
                    }

                }
                catch
                {
                    err = Error.PacketChaos;
                }
                finally
                {
                    ++reTime;
                }
            }
            while (reTime < retry);
            return err;
        }

        /// <summary>
        /// Answers the Response with the ACK, or with a password packet when status is 0x04, and
        /// waits for the first data packet; a Continue or Complete reply gives Success with the raw
        /// packet in rcData. A Password reply sets rcData to {status, first payload byte}. A
        /// repeated Response, or no reply in the ACK case, leads to another send, while no reply in
        /// the password case gives Password at once. Each password retry raises OnInputPassword
        /// again.
        /// </summary>
        private Error ReadResponse(byte[] ack, int timeout, int retry, byte status, out byte[] rcData)
        {
            int reTime = 0;
            Error err = Error.Success;
            rcData = null;
            do
            {
                try
                {
                    if (status == 0x04)
                    {
                        PasswordEventArgs pwd = new PasswordEventArgs();
                        OnInputPassword(pwd);
                        Device.Send(CreatePacket(OperateValue[OperateType.Password], SeqID.ToBytes(), new byte[] { 0, 0 }, (byte)PacketType.Inform, 0, CreateContent(null, pwd.Password)));
                    }
                    else
                    {
                        Device.Send(ack);
                    }
                    if (!Recevice(timeout, out rcData))
                    {
                        if (status == 0x04)
                        {
                            return Error.Password;
                        }
                        err = Error.NoData;
                        continue;
                    }
                    OperateType ot = GetOperateType(rcData);
                    if (ot == OperateType.Password)
                    {
                        rcData = new byte[] { status, ParsePacket(rcData, -1)[0] };
                        return Error.Password;
                    }
                    if (ot == OperateType.Continue || ot == OperateType.Complete)
                    {
                        return Error.Success;
                    }
                    err = PacketCheck(rcData, PacketType.Response);
                    if (err == Error.AckSeqEqual)
                        continue;
                    return err;

                }
                catch
                {

                }
                finally
                {
                    ++reTime;
                }
            }
            while (reTime < retry);
            return err;
        }

        /// <summary>
        /// Receives one Inform data packet, sending pkt first unless a packet was passed in as
        /// data, which is checked once without sending. A repeat is answered with the ACK again, a
        /// checksum error with the NAK marked 0x51 in byte 10, a CRC error with 0x52, and other
        /// errors with the NAK as it stands; byte 11 is recomputed after each mark. Success, Cancel
        /// and Abort return at once.
        /// </summary>
        private Error ReadData(byte[] ack, byte[] nak, int timeout, int retry, out byte[] rcData, byte[] data)
        {
            Error err = Error.Success;
            int reTime = 0;
            byte[] pkt = ack;
            do
            {
                try
                {
                    if (data == null)
                    {
                        err = SendRecevice(pkt, timeout, PacketType.Inform, out rcData);
                    }
                    else
                    {
                        rcData = data;
                        err = PacketCheck(rcData, PacketType.Inform);
                        data = null;
                    }
                    switch (err)
                    {
                        case Error.Success:
                        case Error.Cancel:
                        case Error.Abort:
                            return err;
                        case Error.AckSeqEqual:
                            pkt = ack;
                            break;
                        case Error.CheckSum:
                            pkt = nak;
                            pkt[10] = 0x51;
                            pkt[11] = DataCheck.Check_Sum(pkt, 0, 10);
                            break;
                        case Error.CRC:
                            pkt = nak;
                            pkt[10] = 0x52;
                            pkt[11] = DataCheck.Check_Sum(pkt, 0, 10);
                            break;
                        default:
                            pkt = nak;
                            break;
                    }
                }
                catch
                {
                    rcData = null;
                    err = Error.PacketChaos;
                }
                finally
                {
                    ++reTime;
                }
            } while (reTime < retry);
            return err;
        }

        /// <summary>
        /// Has the same retry shape as ReadRequest, but after a good Response it sends the first
        /// chunk through WriteFirstData. waitTime is added only to the first wait and then cleared,
        /// so retries wait the plain timeout.
        /// </summary>
        private Error WriteRequest(byte[] packet, int timeout, int retry, byte[] pData,out byte[] rcData,int waitTime)
        {
            int reTime = 0;
            Error err = Error.Success;
            rcData = null;
            do
            {
                try
                {
                    err = Request(packet, waitTime + timeout, out rcData);//wait for response
                    waitTime = 0;
                    switch (err)
                    {
                        case Error.Cancel:
                        case Error.Abort:
                            return err;
                        case Error.Success:
                            rcData = ParsePacket(rcData, -1);
                            if (rcData[0] != 0 && rcData[0] != 0x04)
                            {
                                return Error.Status;
                            }
                            //send data
                            err = WriteFirstData(pData, timeout, retry, rcData[0],out rcData);
                            if (err == Error.Success)
                            {
                                return Error.Success;
                            }
                            if (err == Error.Password)
                            {
                                return Error.Password;
                            }
                            break;
                        default:
                            break; 
                    }
                    
                }
                catch
                {

                }
                finally
                {
                    ++reTime;
                }
            }
            while (reTime < retry);
            return err;
        }

        /// <summary>
        /// When status is 0x04 the password goes first, and the chunk's sequence bytes 4 and 5 and
        /// checksum byte 11 are then rewritten to the SeqID read at that point. Either an ACK or a
        /// NAK counts as Success, leaving the raw reply in rcData for WriteData to judge. A
        /// repeated Response or no reply sends the chunk again.
        /// </summary>
        private Error WriteFirstData(byte[] packet, int timeout, int retry, byte status,out byte[] rcData)
        {
            int reTime = 0;
            Error err = Error.Success;
            rcData=null;
            do
            {
                try
                {
                    if (status == 0x04)
                    {
                        if (Error.Password == WriteSendPassword(timeout, retry, out rcData))
                        {
                            return Error.Password;
                        }

                        byte[] seqid = SeqID.ToBytes();
                        packet[4] = seqid[0];
                        packet[5] = seqid[1];

                        packet[11] = DataCheck.Check_Sum(packet, 0, 10);
                    }

                    Device.Send(packet);
                    if (!Recevice(timeout, out rcData))//wait for response
                    {
                        err = Error.NoData;
                        continue;
                    }
                    PacketType pt = GetPacketType(rcData);
                    if (pt == PacketType.ACK || pt == PacketType.NAK)
                    {
                        return Error.Success;
                    }
                    err = PacketCheck(rcData, PacketType.Response);
                    if (err == Error.AckSeqEqual)
                        continue;
                    return err;
                   
                }
                catch
                {
                    err = Error.PacketChaos;
                }
                finally
                {
                    ++reTime;
                }
            }
            while (reTime < retry);
            return err;
        }
        /// <summary>
        /// Asks for the password once and sends the same packet on each try. No reply, or a
        /// Password reply (with rcData set to {0x04, first payload byte}), gives Password, and any
        /// other reply gives Success; only an exception leads to another try.
        /// </summary>
        private Error WriteSendPassword(int timeout, int retry, out byte[] rcData)
        {
            Error err = Error.Success;
            int reTime = 0;
            rcData = null;            
            PasswordEventArgs pwd = new PasswordEventArgs();
            OnInputPassword(pwd);
            byte[] pt = CreatePacket(OperateValue[OperateType.Password], SeqID.ToBytes(), new byte[] { 0, 0 }, (byte)PacketType.Inform, 0, CreateContent(null, pwd.Password));

            do
            {
                try
                {
                    Device.Send(pt);
                    if (!Recevice(timeout, out rcData))
                    {
                        return Error.Password;
                        
                    }                    
                    if (GetOperateType(rcData) == OperateType.Password)
                    {
                        rcData = new byte[] { 0x04, ParsePacket(rcData, -1)[0] };
                        return Error.Password;
                    }
                    return Error.Success;
                  
                    
                }
                catch
                {
                    err = Error.PacketChaos;
                }
                finally
                {
                    ++reTime;
                }
            }
            while (reTime < retry);
           
            return err;
        }
        /// <summary>
        /// Waits for the ACK of one chunk, first checking any reply passed in as data before
        /// sending anything. Success, Cancel and Abort return at once; any other result resends the
        /// same packet until retry tries are used up.
        /// </summary>
        private Error WriteData(byte[] packet, int timeout, int retry, out byte[] rcData,byte[] data)
        {
            Error err = Error.Success;
            int reTime = 0;
            do
            {
                try
                {
                    if (data == null)
                    {
                        err = SendRecevice(packet, timeout, PacketType.ACK, out rcData);
                    }
                    else
                    {
                        rcData = data;
                        err = PacketCheck(rcData, PacketType.ACK);
                        data = null;
                    }
                    switch (err)
                    {
                        case Error.Success:
                        case Error.Cancel:
                        case Error.Abort:
                            return err;
                        default:
                            break;
                    }
                }
                catch
                {
                    rcData = null;
                    err = Error.PacketChaos;
                }
                finally
                {
                    ++reTime;
                }
            }
            while (reTime < retry);

            return err;
        }
        #endregion

    }
}
