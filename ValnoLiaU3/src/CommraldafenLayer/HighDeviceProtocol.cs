/*
 * Implements a packet-based command protocol on top of GeneralProtocol, sending frames through
 * Device and checking replies with the base helpers. Read and Write first run StartCommand, which
 * sends the request through Request, rechecks or re-reads the reply, waits out an Accepted delay
 * and unpacks the Response. They then move the payload in Continue packets, ended by a Complete
 * packet, through ReadData or WriteData. Replies are acknowledged, or refused on checksum or CRC
 * errors, through ReadErrorProcess. The handshake, clock, reboot, password and farewell calls
 * instead build one packet, send it and read replies with short fixed timeouts, all sharing the
 * inherited AckSeq, SeqID, OperateValue and HasSection fields that most public calls reset first.
 */
using System;
using System.IO;
using System.Text;
using Log = ValnoLiaLog.Log;

namespace ValnoLia.U3.CommraldafenLayer
{
    /// <summary>
    /// Holds no fields of its own: every exchange writes the inherited AckSeq, SeqID, OperateValue
    /// and HasSection, so two calls running at once on one instance would overwrite each other's
    /// packet state.
    /// </summary>
    public class HighDeviceProtocol : GeneralProtocol
    {
        /// <summary>
        /// Initialize the instance of the HighDeviceProtocol class
        /// with the parameter of device type and parameter instance
        /// </summary>
        /// <param name="dt">Specific device type</param>
        /// <param name="param">Specific device parameter</param>
        public HighDeviceProtocol(DeviceType dt, object param)
            : base(dt, param)
        {
            // Gives SeqID a value from the start, because UpdateDateTime, RebootDevice and ByeBye
            // send the current SeqID without creating a new one.
            SeqID = new SequenceID();
        }

        public override byte[] Read(byte[] cmd,int length)
        {            
            AckSeq = new byte[] { 0, 0 };
            CommandSplit(cmd);
            CreateSequenceID();
            HasSection = true;
            // interval is passed by ref, so if the device answers Accepted, StartCommand replaces
            // it with the announced wait and ReadData then uses that longer timeout.
            int interval = Description.IntervalTime;
            int retry = Description.RetryCount;
            byte[] sdData;
            if (!StartCommand(this.Param, ref interval, retry, out sdData))
            {
                Log.ErrorLog.WriteLog("StartCommand fail");
                this.ThrowException(Error.NoData, sdData);
                // Reached only if ThrowException returns instead of throwing.
                return null;
            }
            int dataLen = 0;

            this.DeviceStatusProcess(sdData[0]);
            // The bytes after the status byte are reversed before DataConvert.ToInt turns them
            // into dataLen; a reply holding only the status byte leaves an empty array here.
            byte[] byteLen = new byte[sdData.Length - 1];
            Array.Copy(sdData, 1, byteLen, 0, byteLen.Length);
            Array.Reverse(byteLen);
            dataLen = DataConvert.ToInt(byteLen);
            // ReadData throws unless the Continue packets add up to exactly dataLen bytes.
            return ReadData(interval, Description.RetryCount, dataLen);
         }
         

        /// <summary>
        /// Write the specific command and data to U3 over USB
        /// </summary>
        /// <param name="cmd">Specific command</param>
        /// <param name="data">Writing data</param>
        /// <returns>True if success, otherwise fail</returns>
        public override bool Write(byte[] cmd, byte[] data)
        {
            // Same start-up as Read: AckSeq is zeroed, then CommandSplit and CreateSequenceID
            // prepare the command and a fresh sequence ID before the request goes out.
            AckSeq = new byte[] { 0, 0 };
            CommandSplit(cmd);
            CreateSequenceID();
            HasSection = true;
              
            byte[] sdData;
            int interval = Description.IntervalTime;
            int retry = Description.RetryCount;
            if (!StartCommand(this.Param, ref interval, retry, out sdData))
            {
                this.ThrowException(Error.NoData, sdData);
                return false;
            }
                
            
            this.DeviceStatusProcess(sdData[0]);

            // Only the status byte of the reply is used; WriteData sends data in pieces of at most
            // MaxDataByteCount bytes, each resent until acknowledged, and gives false as soon as
            // one piece fails without ThrowException throwing.
            return WriteData(interval, retry, Description.MaxDataByteCount, data);
        }

        /// <summary>
        /// Hand Shake protocol of high level
        /// </summary>
        /// <returns>Handsake information</returns>
        public override HandsShakeInfo HandsShake()
        {
            ClearUSBBuffer();

            HandsShakeInfo info;
            // Starts over with a new SequenceID, a zeroed command code and HasSection cleared, so
            // the handshake does not depend on any earlier exchange.
            AckSeq = new byte[] { 0, 0 };
            SeqID = new SequenceID();
            OperateValue[OperateType.Command] = new byte[] { 0x00, 0x00, 0x00 };
            HasSection = false;
            // For a four-byte ProtocolMode on a little-endian host, taking mode[3] down to mode[0]
            // sends it most significant byte first, e.g. 0x00010203 goes out as 00 01 02 03.
            byte[] mode = BitConverter.GetBytes(Description.ProtocolMode);           
            // The first byte 0x03 fills the slot that the overload below takes from product[0].
            byte[] pkg = new byte[] { 
                0x03,                
                Description.Edition, 
                (byte)Protocol.BusType,                
                mode[3], mode[2], mode[1], mode[0]
            };
            byte[] rcData;      
            // One attempt with a 2000 ms timeout; rcData, not the return value, decides the
            // outcome, since ExecCommand returns true unless ThrowException throws.
            ExecCommand(pkg, out rcData,2000,1 );
            // No reply, or one shorter than 4 bytes, gives null instead of an exception.
            if (rcData == null || rcData.Length < 4)
            {
                return null;
            }
            else
            {
                //只解析前4字节,后面字段交给上层去处理
                byte[] OtherInfo = new byte[rcData.Length - 4];
                Array.Copy(rcData, 4, OtherInfo, 0, OtherInfo.Length);
                // Bytes 0 to 2 become the first three values and the fourth is passed as 0 rather
                // than read from rcData[3]; e.g. a 10-byte reply leaves 6 bytes in OtherInfo for
                // AnalyzeHightDeviceInfo.
                info = new HandsShakeInfo((ushort)rcData[0], (ushort)rcData[1], (ushort)rcData[2], 0, OtherInfo);
                info.AnalyzeHightDeviceInfo(OtherInfo);
                return info;
            }

        }

        /// <summary>
        /// Hand Shake protocol of high level with 1 parameter
        /// </summary>
        /// <param name="product">Product ID byte0 = XX </param>
        /// <returns>Handsake information</returns>
        public override HandsShakeInfo HandsShake(byte[] product)
        {
            // Same exchange as HandsShake(), except product[0] replaces the fixed 0x03 and
            // ClearUSBBuffer is not called first; product must hold at least one byte.
            HandsShakeInfo info;
            AckSeq = new byte[] { 0, 0 };
            SeqID = new SequenceID();
            OperateValue[OperateType.Command] = new byte[] { 0x00, 0x00, 0x00 };
            HasSection = false;
            byte[] mode = BitConverter.GetBytes(Description.ProtocolMode);
            byte[] pkg = new byte[] { 
                product[0],                
                Description.Edition, 
                (byte)Protocol.BusType,                
                mode[3], mode[2], mode[1], mode[0]
            };
            byte[] rcData;
            ExecCommand(pkg, out rcData, 2000, 1);
            if (rcData == null || rcData.Length < 4)
            {
                return null;
            }
            else
            {
                //只解析前4字节,后面字段交给上层去处理
                byte[] OtherInfo = new byte[rcData.Length - 4];
                Array.Copy(rcData, 4, OtherInfo, 0, OtherInfo.Length);
                info = new HandsShakeInfo((ushort)rcData[0], (ushort)rcData[1], (ushort)rcData[2], 0, OtherInfo);
                info.AnalyzeHightDeviceInfo(OtherInfo);
                return info;
            }
        }

        /// <summary>
        /// Updating date time that include date,time,zone information
        /// with the current local time in the format of "YYYYMMDDHHMMSS"
        /// </summary>
        public override void UpdateDateTime()
        {
            ClearUSBBuffer();
            HasSection = false;

            AckSeq = new byte[] { 0x00, 0x00 };
            // Command code 01 02 01; SeqID is reused from the previous exchange rather than
            // created anew.
            OperateValue[OperateType.Command] = new byte[] { 0x1, 0x02, 0x1 };

            System.DateTime now = System.DateTime.Now;
            string datetime = now.ToString("yyyyMMddHHmmss");
            // Subtracting the UTC form from local time gives the local offset, e.g. 08:00:00 in a
            // zone eight hours ahead of UTC.
            TimeSpan z = now - now.ToUniversalTime();
            string zone = z.ToString();
            // TimeSpan text has the form [-][d.]hh:mm:ss, so the 8 characters starting two before
            // the first colon are hh:mm:ss. The sign is written inverted: 08:00:00 becomes
            // GMT-08:00:00 and -05:00:00 becomes GMT+05:00:00.
            if (zone.Contains("-"))
            {
                zone = "GMT+" + zone.Substring(zone.IndexOf(":") -2 , 8);
            }
            else
            {
                zone = "GMT-" + zone.Substring(zone.IndexOf(":") -2, 8);
            };

            byte[] pkg = this.UpdateDateTimePack(SeqID, zone, datetime);
            // Packet type 1 marks a request here and in the other one-shot calls; ReadErrorProcess
            // answers with type 4 or 5, and cancels go out as type 2.
            byte[] sdData = this.CreatePacket(
                this.OperateValue[OperateType.Command],
                this.SeqID.ToBytes(),
                this.AckSeq,
                1, 0,
                this.CreateContent(null, pkg));

            this.Device.Send(sdData);

            byte[] rcData;
            // Two replies are read and only the second is checked and answered; the first is
            // dropped. Errors are not thrown here, only reported to the device through
            // ReadErrorProcess.
            this.Recevice(100, out rcData);
            this.Recevice(100, out rcData);
            Error result = Error.Success;
            result = PacketCheck(rcData, GetPacketType(rcData));
            ReadErrorProcess(result, OperateValue[OperateType.Command]);
        }

        private byte[] UpdateDateTimePack(SequenceID seqID, string zone, string datetime)
        {
            // Content layout: the sequence ID bytes, the zone length, the zone text, then the
            // 14-character yyyyMMddHHmmss stamp.
            byte[] zoneData = DataConvert.ToBytes(zone);
            return DataConvert.ToBytes( 
                SeqID.ToBytes(),
                DataConvert.ToBytes(zoneData.Length, 1),
                zoneData,
                DataConvert.ToBytes(datetime));
        }

        /// <summary>
        /// Rebooting the specific device from PC
        /// </summary>
        /// <param name="msec">Delay time(milliscond)</param>
        public override void RebootDevice( short msec)
        {
            ClearUSBBuffer();
            HasSection = false;
            AckSeq = new byte[] { 0x00, 0x00 };
            // Command code 01 02 02; like UpdateDateTime, it reuses SeqID and reads two replies,
            // answering only the second.
            OperateValue[OperateType.Command] = new byte[] { 0x1, 0x02, 0x2 };
            
            byte[] pkg = UpdateRebootCmdPack(SeqID, msec);         
            byte[] sdData = this.CreatePacket(
                this.OperateValue[OperateType.Command],
                this.SeqID.ToBytes(),
                this.AckSeq,
                1, 0,
                this.CreateContent(null, pkg));

            this.Device.Send(sdData);

            byte[] rcData;
            this.Recevice(100, out rcData);
            this.Recevice(100, out rcData);
            Error result = Error.Success;
            result = PacketCheck(rcData, GetPacketType(rcData));
            ReadErrorProcess(result, OperateValue[OperateType.Command]);
            
        }

        private byte[] UpdateRebootCmdPack(SequenceID seqID, short msec)
        {
            // The content is only the two bytes of msec after DataConvert.TransByteData, with no
            // sequence ID, unlike the clock update.
            return DataConvert.TransByteData(BitConverter.GetBytes(msec));
        }

        public override void ByeBye()
        {
            AckSeq = new byte[] { 0x00, 0x00 };
            // Code 00 FF FF with no content; HasSection and SeqID keep whatever the last exchange
            // left, and the single reply is read and dropped unchecked.
            OperateValue[OperateType.Command] = new byte[] { 0x0, 0xff, 0xff };
            byte[] sdData = this.CreatePacket(
                this.OperateValue[OperateType.Command],
                this.SeqID.ToBytes(),
                this.AckSeq,
                1, 
                0, 
                null);

           this.Device.Send(sdData);

            byte[] rcData;
           this.Recevice(100,out rcData );
        }


        public override int Command(byte[] cmd)
        {
            AckSeq = new byte[] { 0x00, 0x00 };
            CommandSplit(cmd);
            CreateSequenceID();
            HasSection = true;

            byte[] sdData;
            
            // ExecCommand sends Param with the default interval and retry count, and the first
            // byte of the response payload is returned.
            if (ExecCommand(Param, out sdData))
            {
                return sdData[0];
            }
            return -1;
        }



        public override void Inform(byte[] cmd, byte[] data)
        {
            ClearUSBBuffer();
            AckSeq = new byte[] { 0x00, 0x00 };
            CommandSplit(cmd);
            CreateSequenceID();
            HasSection = true;

            // Sends the command with no content and requires only that some reply arrive within
            // 100 ms; the reply's contents are not checked or acknowledged.
            byte[] sdData = this.CreatePacket(
                this.OperateValue[OperateType.Command],
                this.SeqID.ToBytes(),
                this.AckSeq,
                1,
                0,
                null);
            this.Device.Send(sdData);
            if( !this.Recevice(100,out sdData))
            {
                throw new ProtocolException("None response from device", 3);
            }

        }

        public override byte[] Receive()
        {
            // One 100 ms attempt with no check or acknowledgement; null means nothing arrived.
            byte[] rcData;
            if (!this.Recevice(100, out rcData))
                return null;
            else
                return rcData;
        }       
        private void ClearUSBBuffer()
        {
        }

        /// <summary>
        /// Read data from U3 over USB
        /// </summary>
        /// <param name="timeout">Data reading time out</param>
        /// <param name="retry">Retry time if error occurs </param>
        /// <param name="rcData">The received packet </param>
        /// <returns></returns>        

        private bool Read(
            int timeout,
            int retry,
            out byte[] rcData)
        {
            // Receives until a checked data packet arrives, up to retry attempts. ACK, NAK and
            // packets with no operate type are skipped, Abort and Cancel end the loop at once, and
            // any exception counts as NoData. The finally block reports each attempt's result to
            // ReadErrorProcess and counts it, so continue still uses up an attempt and a good
            // packet is acknowledged before the loop exits.
            int i = 0;
            Error result = Error.Success;
            rcData = null;
            while (i < retry)
            {
                try
                {
                    if (!this.Recevice(timeout, out rcData))
                    {
                        result = Error.NoData;
                        continue;
                    }

                    OperateType ot = GetOperateType(rcData);
                    PacketType pt = GetPacketType(rcData);
                    if (ot == OperateType.Abort)
                    {
                        result = Error.Abort;
                        break;
                    }

                    //Send cancel command
                    if (ot == OperateType.Cancel)
                    {
                        // The device asked to cancel: a type-2 packet with the Cancel operate code
                        // and empty content confirms it before Error.Cancel is raised.
                        Device.Send(this.CreatePacket(
                            this.OperateValue[OperateType.Cancel],
                            this.SeqID.ToBytes(),
                            this.AckSeq,
                            2,
                            0,
                            this.CreateContent(null, null)));
                        result = Error.Cancel;
                        break;
                    }
                    if (ot == OperateType.None ||
                        pt == PacketType.ACK ||
                        pt == PacketType.NAK)
                    {
                        // A NAK is recorded as Error.NAK and other skipped packets as Error.None,
                        // so running out of retries on them still hands ThrowException a
                        // non-success result.
                        result = pt == PacketType.NAK ? 
                            Error.NAK : Error.None;
                        continue;
                    }

                    result = PacketCheck(rcData, pt);
                    if (result == Error.Success)
                        break;
                }
                catch
                {
                    result = Error.NoData;
                }
                finally
                {
                    ReadErrorProcess(result, this.OperateValue[OperateType.Command]);
                    i++;
                }

                
            }
            // Any result other than Success after the loop goes to ThrowException; false is
            // returned only if that call does not throw.
            if (result != Error.Success)
            {
                this.ThrowException(result, rcData);
                return false;
            }
            return true;
            
        }

        private bool Write(
            int timeout,
            int retry,
            byte[] sdData)
        {
            // Resends sdData on every attempt until the reply is an ACK that passes PacketCheck.
            // result starts as NoData, so a retry count of 0 fails at once. Exceptions are
            // swallowed but still use up an attempt through finally.
            int i = 0;
            byte[] rcData = null;
            PacketType pt = PacketType.NAK;
            OperateType ot = OperateType.None;
            Error result = Error.NoData;
            while (i < retry)
            {
                
                    try
                    {
                        this.Device.Send(sdData);
                        if (!this.Recevice(timeout, out rcData))
                        {
                            result = Error.NoData;
                            continue;
                        }
                    
                        pt = GetPacketType(rcData);
                        ot = GetOperateType(rcData);

                        if (ot == OperateType.Abort)
                        {
                            result = Error.Abort;
                            break;
                        }

                        //Send cancel command
                        if (ot == OperateType.Cancel)
                        {
                            this.Device.Send(this.CreatePacket(
                                this.OperateValue[OperateType.Cancel],
                                this.SeqID.ToBytes(),
                                this.AckSeq,
                                2,
                                0,
                                this.CreateContent(null, null)));

                            result = Error.Cancel;
                            break;
                        }

                        // Any reply that is not an ACK, such as a NAK or a data packet, leads to a
                        // resend on the next pass.
                        if (pt != PacketType.ACK)
                        {
                            result = pt == PacketType.NAK ? Error.NAK : Error.None;
                            continue;
                        }

                        result = this.PacketCheck(rcData, pt);

                        if (result == Error.Success && pt == PacketType.ACK)
                            break;
                    }
                    catch
                    {
                    }
                    finally
                    {
                        i++;
                    }
                
                

            }
            if (result != Error.Success || pt != PacketType.ACK)
            {
                this.ThrowException(result, rcData);
                return false;
            }
            return true;
        }

        private Error Request(byte[] cmd,
            int timeout,
            int retry,
            out byte[] rcData)
        {
            // Sends the request once, then waits up to retry times, resending after a timeout, a
            // packet with no operate type or any other unusable reply. Accepted and Response
            // replies return Success at once with rcData holding them; Abort returns with the
            // abort packet left in rcData for StartCommand to parse.
            int i = 0;
            rcData = null;
            Error result = Error.Success;
            byte[] sdData = this.CreatePacket(
                this.OperateValue[OperateType.Command],
                this.SeqID.ToBytes(),
                this.AckSeq,
                1,
                0,
                this.CreateContent(cmd, null));

            this.Device.Send(sdData);
            while (i < retry)
            {
                try
                {
                    if (!this.Recevice(timeout, out rcData))
                    {
                        result = Error.NoData;
                        this.Device.Send(sdData);
                        continue;
                    }

                    PacketType pt = GetPacketType(rcData);
                    OperateType ot = GetOperateType(rcData);
                    if (ot == OperateType.Abort)
                    {
                        return Error.Abort;
                    }
                    if (ot == OperateType.Cancel)
                    {
                        this.Device.Send(this.CreatePacket(
                            this.OperateValue[OperateType.Cancel],
                            this.SeqID.ToBytes(),
                            this.AckSeq,
                            2,
                            0,
                            this.CreateContent(null, null)));
                        
                        return Error.Cancel;
                    }
                    if (ot == OperateType.None)
                    {
                        result = Error.PacketChaos;
                        this.Device.Send(sdData);
                        continue;
                    }

                    if (pt == PacketType.Accepted ||
                        pt == PacketType.Response)
                    {
                        return Error.Success;
                     }

                    result = PacketCheck(rcData, pt);
                    
                    // An ACK means the device took the request; the next packet, which
                    // StartCommand then checks, is read into rcData. If rcData ends up null,
                    // StartCommand reads again.
                    if (result == Error.Success && pt == PacketType.ACK)
                    {
                        this.Recevice(timeout, out rcData);
                        return Error.Success;
                    }
                    this.Device.Send(sdData);
                   
                }
                catch
                {
                }
                finally
                {
                    i++;
                }
            }
            // Running out of attempts while result is still Success, e.g. with a retry count of 0,
            // is reported as NoData.
            if (result == Error.Success)
                return Error.NoData;
            else
                return result;
        }
        private bool StartCommand(byte[] cmd, ref int timeout, int retry, out byte[] rcData)
        {
            rcData = null;
            Error result = Error.Success;
            result = this.Request(cmd, timeout, retry, out rcData);
            // The first content byte of an Abort reply goes to AbortError; every other result,
            // Success included, is handed to ThrowException.
            if (result == Error.Abort)
            {
                byte[] Prty = this.ParsePacket(rcData, -1);
                this.AbortError(Prty[0]);
            }
            else
            {
                this.ThrowException(result, rcData);
            }
             
            if (rcData == null)
            {
                // With no reply from the request, the response is read again with one retry fewer
                // than the request had, but always at least one attempt.
                if (!this.Read(timeout, Math.Max(retry - 1, 1), out rcData))
                {
                    return false;
                }
                    
            }
            else
            {
                // A reply from Request is checked and answered here; if it fails the check, the
                // response is read again with one retry fewer.
                result = this.PacketCheck(rcData, GetPacketType(rcData));
                ReadErrorProcess(result, this.OperateValue[OperateType.Command]);
                if (result != Error.Success)
                {
                    if (!this.Read(timeout, retry - 1, out rcData))
                    {
                        return false;
                    }
                }
            }


            PacketType pt = GetPacketType(rcData);
            // Accepted carries a wait in seconds. After its bytes are reversed and converted, a
            // value of 5 gives a 5000 ms timeout, which is written back through ref and used to
            // wait for the Response.
            if (pt == PacketType.Accepted)
            {
                byte[] accVal = this.ParsePacket(rcData, -1);
                Array.Reverse(accVal);
                timeout = DataConvert.ToInt(accVal)*1000;
                if (!this.Read(timeout, retry, out rcData))
                {
                    return false;
                }
                    
                pt = GetPacketType(rcData);
                
            }
            // Only a Response yields the payload, which replaces rcData; any other final packet is
            // reported as PacketChaos, and true is returned if ThrowException does not throw.
            if (pt == PacketType.Response)
            {
                rcData = this.ParsePacket(rcData, -1);
            }
            else
            {
                this.ThrowException(Error.PacketChaos, rcData);
            }
               
            return true;
            
        }

        private bool ExecCommand(byte[] cmd,out byte[] rcData)
        {
            // Uses the device description's interval and retry count.
            return ExecCommand(cmd,out rcData, Description.IntervalTime, Description.RetryCount);
        }

        private bool ExecCommand(byte[] cmd, out byte[] rcData, int timeout, int retry)
        {
            rcData = null;
            // timeout is a local copy here, so an Accepted wait set by StartCommand does not reach
            // the caller; a failure goes to ThrowException, and the method returns true unless
            // that throws.
            if (!this.StartCommand(cmd, ref timeout, retry, out rcData))
            {
                this.ThrowException(Error.NoData, rcData);
            }

              return true;      
        }


        

          /// <summary>
          /// Answers the device about a received packet with sequence bytes 00 00 and the current
          /// AckSeq. Success or AckSeqEqual sends type 4, and CheckSum or CRC sends type 5 carrying
          /// the error code as a byte. NoData, Abort, PacketChaos, SessionID and any other value
          /// send nothing.
          /// </summary>
          private void ReadErrorProcess(Error err, byte[] oCode)
        {
            switch (err)
            {
                case Error.Success:
                case Error.AckSeqEqual:
                    Device.Send(this.CreatePacket(
                            oCode,
                            new byte[] { 0x0, 0x0 },
                            AckSeq,
                            4,
                            0,
                            null));

                    break;

                case Error.CheckSum:
                case Error.CRC:
                    Device.Send(this.CreatePacket(
                            oCode,
                            new byte[] { 0x0, 0x0 },
                            AckSeq,
                            5,
                            (byte)err,
                            null));

                    break;

                case Error.NoData:
                    break;

                case Error.Abort:
                    break;

                case Error.PacketChaos:
                    break;
                case Error.SessionID:
                    break;


            }
        }
        
        private byte[] ReadData(int timeout, int retry, int dLen)
        {
            // Collects Continue payloads until a Complete packet arrives, ignoring other packet
            // and operate types; a negative dLen throws before anything is read.
            if (dLen < 0)
            {
                throw new ProtocolException("The length of the received data is invalid");
            }
            MemoryStream data = new MemoryStream();
            int index = 0;
            while (true)
            {                
                byte[] rcData;
                if (Read(timeout, retry, out rcData))
                {
                    PacketType pt = GetPacketType(rcData);
                    OperateType ot = GetOperateType(rcData);
                    if (pt == PacketType.None )
                    {
                        if (ot == OperateType.Continue)
                        {
                            rcData = ParsePacket(rcData, -1);
                            //Can receive the fixed data and no exceed that.
                            if (dLen < rcData.Length + index)
                            {
                                Console.WriteLine(String.Format("Continue Receive length: {0}, Data length : {1}", dLen, index));
                                throw new ProtocolException("The length of the received data exceed specific length");
                            }                                
                            // Example: dLen 1000 arrives as 512 and then 488 bytes, so index
                            // reaches 1000; any further chunk, even of one byte, would have thrown
                            // above.
                            data.Write(rcData, 0, rcData.Length);
                            index += rcData.Length;
                        }
                        else if (ot == OperateType.Complete)
                        {
                            break;
                        }
                    }
                }
                
            }
            //can't receive all data from the device and throw a exception 
            if (dLen != index)
            {
                // A Complete that arrives early, e.g. after 512 of 1000 bytes, ends here with an
                // exception.
                Console.WriteLine(String.Format("Complete Receive length: {0}, Data length : {1}", dLen, index));
                throw new ProtocolException("The length of the received data less than specific length");
            }
                      
            return data.ToArray();

        }

        private bool WriteData(int timeout, int retry, int pLen, byte[] data)
        {
            // Splits data into chunks of at most pLen bytes, each wrapped in a Continue packet and
            // sent through Write, which resends until acknowledged. A Complete packet carrying a
            // single zero byte follows, and empty data sends only that.
            int index = 0;
            int length = data.Length;
            int mxlen;
            byte[] tmpData;
            while (index < length)
            {
                // Example: length 1000 with pLen 512 gives a chunk of 512 and then one of 1000 -
                // 512 = 488.
                mxlen = length >= index + pLen ? pLen : length  - index ;

                tmpData = new byte[mxlen];
                Array.Copy(data, index, tmpData, 0, mxlen);
                tmpData = this.CreatePacket(
                    this.OperateValue[OperateType.Continue],
                    this.SeqID.ToBytes(),
                    this.AckSeq,
                    0, 0,
                    this.CreateContent(null, tmpData));

                if (!this.Write(timeout, retry, tmpData))
                {
                    return false;
                }
                index += mxlen;
            }
           if(!this.Write(timeout, retry, this.CreatePacket(
                this.OperateValue[OperateType.Complete],
                this.SeqID.ToBytes(),
                this.AckSeq,
                0, 0,
                this.CreateContent(null, new byte[] { 0 }))))
                return false;

            return true;

        }

        /// <summary>
        /// Verify the password
        /// </summary>
        /// <param name="param">Password</param>
        /// <returns>Verifying result</returns>
        public override int accessPassword(byte[] param)
        {
            ClearUSBBuffer();
            CreateSequenceID();
            HasSection = true;
            AckSeq = new byte[] { 0x00, 0x00 };
            OperateValue[OperateType.Command] = new byte[] { 0x1, 0x00, 0x30 };
            
            // The content is the password length as four bytes followed by the password;
            // Array.Reverse puts the BitConverter bytes most significant first on a little-endian
            // host, e.g. a 6-byte password gives 00 00 00 06.
            byte[] length = BitConverter.GetBytes(param.Length);
            Array.Reverse(length);
            byte[] passw = new byte[length.Length + param.Length];
            Array.Copy(length, 0, passw, 0, length.Length);
            Array.Copy(param, 0, passw, length.Length, param.Length);
            byte[] sdData = this.CreatePacket(
                 this.OperateValue[OperateType.Command],
                 this.SeqID.ToBytes(),
                 this.AckSeq,
                 1,
                 0,
                 this.CreateContent(null, passw));

            this.Device.Send(sdData);
            byte[] rcData;
            // Two replies are read and only the second counts. A failed check returns 3 without
            // answering the device; otherwise the reply is acknowledged, and its payload must be
            // exactly one byte, which is returned, or else 3 is returned.
            this.Recevice(100, out rcData);
            this.Recevice(100, out rcData);
            Error result = Error.Success;
            result = PacketCheck(rcData, GetPacketType(rcData));
            if (Error.Success != result)
            {
                return 3;
            }
            else
            {
                ReadErrorProcess(result, this.OperateValue[OperateType.Command]);
                byte[] accVal = this.ParsePacket(rcData, -1);
                if (accVal.Length != 1)
                {
                    return 3;
                }
                return Convert.ToInt32(accVal[0]);
            }
        }

        /// <summary>
        /// Verify the password and enter the HC Lock state
        /// </summary>
        /// <param name="param">Password</param>
        /// <returns>Verifying result</returns>
        public override int accessPasswordWrite(byte[] param)
        {
            // Same exchange as accessPassword but with command code 01 00 31; 3 again stands for a
            // failed check or a payload that is not exactly one byte.
            ClearUSBBuffer();
            CreateSequenceID();
            HasSection = true;
            AckSeq = new byte[] { 0x00, 0x00 };
            OperateValue[OperateType.Command] = new byte[] { 0x1, 0x00, 0x31 };

            byte[] length = BitConverter.GetBytes(param.Length);
            Array.Reverse(length);
            byte[] passw = new byte[length.Length + param.Length];
            Array.Copy(length, 0, passw, 0, length.Length);
            Array.Copy(param, 0, passw, length.Length, param.Length);

            byte[] sdData = this.CreatePacket(
                 this.OperateValue[OperateType.Command],
                 this.SeqID.ToBytes(),
                 this.AckSeq,
                 1,
                 0,
                 this.CreateContent(null, passw));

            this.Device.Send(sdData);
            byte[] rcData;
            this.Recevice(100, out rcData);
            this.Recevice(100, out rcData);
            Error result = Error.Success;
            result = PacketCheck(rcData, GetPacketType(rcData));
            if (Error.Success != result)
            {
                return 3;
            }
            else 
            {
                ReadErrorProcess(result, this.OperateValue[OperateType.Command]);
                byte[] accVal = this.ParsePacket(rcData, -1);
                if (accVal.Length != 1)
                {
                    return 3;
                }
                return Convert.ToInt32(accVal[0]);
            }            
       }

    }
}
