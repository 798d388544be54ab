/*
 * Converts a codeplug image between a byte array and a text file of S-records, and reports the
 * outcome through ErrorCode. ReadFromFile checks the length and checksum of each S1 or S2 line and
 * appends its data bytes in file order; WriteToFile writes the array as S2 lines of up to sixteen
 * bytes, each addressed by its offset. Both reset errorCode at the start and set it to a
 * ProcessStatus value on failure, so ErrorCode describes the most recent call. Checksums and hex
 * conversion come from Global.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.IO;

namespace PagerProgram.Pelbenor.Data
{
    public class CodeplugManager : IDisposable
    {
        /// <summary>
        /// Stored as its integer value in errorCode; only the file read and write paths set
        /// non-zero codes.
        /// </summary>
        public enum ProcessStatus
        {
            Success = 0,
            WriteFaild = 1,
            ReadFaildByLength = 2,
            ReadFaildByFormat = 3,
            ReadFaildByCheckSum = 4,
            ReadFaild = 5,

        }

        int errorCode = 0;
        private Connection.ProtocolManager pm = new Connection.ProtocolManager();

        public int ErrorCode
        {
            get { return errorCode; }
        }

        /// <summary>
        /// Returns the concatenated data bytes, or null at the first bad line with errorCode saying
        /// why; an empty file gives an empty array, not null.
        /// </summary>
        public byte[] ReadFromFile(string fileName)
        {
            List<byte> cpData = new List<byte>();
            bool bProcess = true;

            errorCode = 0;

            FileStream fs = null;
            StreamReader sr = null;

            try
            {

                fs = new FileStream(fileName, FileMode.Open);
                sr = new StreamReader(fs, System.Text.Encoding.ASCII);

                while (!sr.EndOfStream)
                {
                    string lineText = sr.ReadLine();

                    //判断格式
                    if (lineText.Substring(0, 2).Equals("S1"))
                    {
                        string lineTextLength = lineText.Substring(2, 2);
                        string lineTextAddress = lineText.Substring(4, 6);
                        int lTLength = lineText.Length;

                        byte lineLengthInt = Convert.ToByte(lineTextLength, 16);
                        // For S1 the count byte must equal half the line length minus 3; the data
                        // is then read from character 10 for count minus 3 bytes, and the checksum
                        // is the two characters after it.
                        if (lineLengthInt == ((lTLength / 2) - 3))
                        {
                            string lineData = lineText.Substring(10, (lineLengthInt - 3)*2);
                            // The checksummed span runs from the count field for count*2+2
                            // characters and is compared with the line's checksum ignoring case.
                            byte[] lineDataArray = Global.HexStringToByteArray(lineText.Substring(2, lineLengthInt*2 + 2));
                            string checkSum = Convert.ToString(Global.CheckSum(lineDataArray),16).PadLeft(2,'0');
                            string tmpCheckSum = lineText.Substring(10 + (lineLengthInt - 3) * 2, 2);

                            // 校验
                            if (checkSum.ToUpper().Equals(tmpCheckSum.ToUpper()))
                            {
                                cpData.AddRange(Global.HexStringToByteArray(lineData));
                            }
                            else
                            {
                                errorCode = (int)ProcessStatus.ReadFaildByCheckSum;
                                bProcess = false;
                                break;
                            }
                            
                        }
                        else
                        {
                            errorCode = (int)ProcessStatus.ReadFaildByLength;
                            bProcess = false;
                            break;
                        }

                    }
                    else if (lineText.Substring(0, 2).Equals("S2"))
                    {
                        string lineTextLength = lineText.Substring(2, 2);
                        string lineTextAddress = lineText.Substring(4, 6);
                        int lTLength = lineText.Length;

                        byte lineLengthInt = Convert.ToByte(lineTextLength, 16);
                        // Worked S2 line with 16 data bytes: count 0x14 (20) and length 2+2+6+32+2
                        // = 44 characters, so 44/2-2 = 20 passes; the data is characters 10 to 41,
                        // the checksummed span is the 40 characters after "S2", and the checksum
                        // sits at 42.
                        if (lineLengthInt == ((lTLength / 2) - 2))
                        {
                            string lineData = lineText.Substring(10, (lineLengthInt - 4) * 2);
                            byte[] lineDataArray = Global.HexStringToByteArray(lineText.Substring(2, lineLengthInt * 2));
                            string checkSum = Convert.ToString(Global.CheckSum(lineDataArray), 16).PadLeft(2, '0');
                            string tmpCheckSum = lineText.Substring(10 + (lineLengthInt - 4) * 2, 2);

                            // 校验
                            if (checkSum.ToUpper().Equals(tmpCheckSum.ToUpper()))
                            {
                                // The address field is not used for placement; bytes go into the
                                // result in line order.
                                cpData.AddRange(Global.HexStringToByteArray(lineData));
                            }
                            else
                            {
                                errorCode = (int)ProcessStatus.ReadFaildByCheckSum;
                                bProcess = false;
                                break;
                            }

                        }
                        else
                        {
                            errorCode = (int)ProcessStatus.ReadFaildByLength;
                            bProcess = false;
                            break;
                        }
                    }
                    else
                    {
                        errorCode = (int)ProcessStatus.ReadFaildByFormat;
                        bProcess = false;
                        break;
                    }

                }

                sr.Close();
                sr.Dispose();
                sr = null;

                fs.Close();
                fs.Dispose();
                fs = null;

            }
            catch (Exception)
            {
                bProcess = false;

                // A more specific code set before the exception is kept; otherwise the failure is
                // reported as ReadFaild.
                if (errorCode == (int)ProcessStatus.Success)
                {
                    errorCode = (int)ProcessStatus.ReadFaild;
                }
            }
            finally
            {
                // Non-null only when an exception skipped the close calls above.
                if (sr != null)
                {
                    sr.Dispose();
                    sr = null;
                }
                if (fs != null)
                {
                    fs.Dispose();
                    fs = null;
                }
            }

            // Data is returned only after a fully successful pass; bytes gathered before a bad
            // line are discarded.
            if (bProcess)
            {
                byte[] retData = new byte[cpData.Count];
                cpData.CopyTo(retData);
                return retData;
            }
            else
            {
                return null;
            }

        }

        /// <summary>
        /// Only resets errorCode to Success and returns true; no device I/O happens here.
        /// </summary>
        public bool ReadFromDevice()
        {
            errorCode = (int)ProcessStatus.Success;

            return true;
        }

        /// <summary>
        /// Returns false on any exception, including null writeData, with errorCode set to
        /// WriteFaild; FileMode.Create truncates an existing file, and an empty array yields an
        /// empty file and true.
        /// </summary>
        public bool WriteToFile(string fileName, byte[] writeData)
        {
            FileStream fs = null;
            StreamWriter sw = null;

            long bytesWrote = 0;
            int lengthWrite = 0;  //每次写入的内容宽度
            byte[] writeContent = null;   //写入的每段内容

            string sS2 = string.Empty;                   //S2
            string sLineLength = string.Empty;      //每行内容长度
            string sAddress = string.Empty;             //地址
            string sLineValue = string.Empty;            //写入值
            byte uCheckSum = 0;               //校验位 HEX
            string sCheckSum = string.Empty;            //校验位 String

            bool bRes = true;

            errorCode = (int)ProcessStatus.Success;

            try
            {
                fs = new FileStream(fileName, FileMode.Create);
                sw = new StreamWriter(fs, System.Text.Encoding.ASCII);


                while (bytesWrote < writeData.Length)
                {
                    lengthWrite = 0;
                    writeContent = null;
                    sS2 = string.Empty;
                    sLineLength = string.Empty;
                    sAddress = string.Empty;
                    sLineValue = string.Empty;
                    uCheckSum = 0;
                    sCheckSum = string.Empty;


                    // bytesWrote grows by 16 until the tail, so Length % 16 is exactly what
                    // remains: 13768 bytes give 860 full lines and a last line of 8 bytes at
                    // address 13760 (0x35c0).
                    if (bytesWrote + 16 <= writeData.Length)
                    {
                        lengthWrite = 16;
                    }
                    else
                    {
                        //若数据不够16的整数倍，最后几个需要特殊处理
                        lengthWrite = writeData.Length % 16;
                    }

                    // 生成字符串
                    sS2 = "S2";
                    // The count covers 3 address bytes, the data and the checksum byte, hence data
                    // length plus 4 (16 bytes give 0x14); Convert.ToString yields lower-case hex,
                    // which ReadFromFile accepts because it parses the count as hex and compares
                    // checksums ignoring case.
                    sLineLength = Convert.ToString(lengthWrite + 4, 16).PadLeft(2, '0');
                    // The address is the byte offset in the image, padded to six hex digits.
                    sAddress = Convert.ToString(bytesWrote, 16).PadLeft(6, '0');

                    writeContent = new byte[lengthWrite];
                    Array.Copy(writeData, bytesWrote, writeContent, 0, lengthWrite);

                    // Computed over the count, address and data bytes, the same span that
                    // ReadFromFile checks for S2 lines.
                    uCheckSum = Global.CheckSum(Global.HexStringToByteArray(sLineLength + sAddress + Global.ByteArrayToHexString(writeContent)));
                    sCheckSum = Convert.ToString(uCheckSum, 16).PadLeft(2, '0');

                    sw.WriteLine(sS2 + sLineLength + sAddress + Global.ByteArrayToHexString(writeContent) + sCheckSum);

                    sw.Flush();
                    fs.Flush();

                    bytesWrote += lengthWrite;
                }

            }
            catch (Exception)
            {
                bRes = false;


                if (errorCode == (int)ProcessStatus.Success)
                {
                    errorCode = (int)ProcessStatus.WriteFaild;
                }
            }


            // Disposed after the catch, which swallows every exception, so this cleanup runs on
            // both the success and failure paths.
            if (sw != null)
            {
                sw.Dispose();
                sw = null;
            }
            if (fs != null)
            {
                fs.Dispose();
                fs = null;
            }

            return bRes;
        }

        /// <summary>
        /// Like ReadFromDevice, only resets errorCode and returns true; being private, it can't be
        /// called from outside the class.
        /// </summary>
        private bool WriteToDevice()
        {
            errorCode = (int)ProcessStatus.Success;

            return true;
        }

        #region IDisposable 成员

        /// <summary>
        /// Has an empty body, so disposing releases nothing, including pm.
        /// </summary>
        public void Dispose()
        {
            
        }

        #endregion
    }
}
