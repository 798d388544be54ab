/*
 * Holds one device's identity. Product, type and business IDs come from the constructor. Model,
 * serial, password, radio number, band bits, date, version strings and protocol mode are parsed
 * either from a ten-line text file or from a buffer of length-prefixed fields. Both
 * AnalyzeHightDeviceInfo overloads use the same bit layout and the same version splitting. Each
 * copies the parsed protocol and software versions into the static g_protocolVersion and
 * g_swVersion, which all instances share, so the last parse wins. Text parsing changes nothing
 * unless the file has exactly ten lines, while the byte parser stops at the first missing field
 * and keeps what it has already set.
 */
using System;
using System.IO;

namespace ValnoLia.U3.CommraldafenLayer
{
    public class HandsShakeInfo
    {
        #region 成员变量和属性定义
        public static string g_swVersion = "";
        public static int g_protocolVersion = 0;

        // 从未知设备直接获得的 - HostCommand
        // -- 产品标识
        private ushort productID;
        public ushort ProductID
        {
            get {return productID;}
        }

        // -- 类型标识
        private ushort productType;
        public ushort ProductType
        {
            get {return productType;}
        }
        
        // -- 业务标识
        private ushort businessID;
        public ushort BusinessID
        {
            get {return businessID;}
        }

        // 从IOCommand/WrCommand获得的
        // -- 软件版本       
        private string swVersion;   
        public string SWVersion
        {
            get { return swVersion; }
        }

        // -- 内部版本
        private string internalVersion = null;
        public string InternalVersion
        {
            get { return internalVersion; }
        }

        // --数据库版本
        private string u3dbVersion;
        public string U3DBVersion
        {
            get { return u3dbVersion; }
        }

        // -- 硬件版本
        private string hwVersion = null;
        public string HWVersion
        {
            get { return hwVersion; }
        }

        // --协议版本
        private int protocolVersion;
        public int ProtocolVersion
        {
            get { return protocolVersion; }
        }
        

        // 从设备文件中读取的数据域

        // -- 厂家序列号
        private string serialno = null;
        public string SerialNO
        {
            get 
            {
                // A null or whitespace-only serial is replaced by the marker and stored, so the
                // field holds "<None>" from then on. ModelNO works the same way.
                if (serialno == null || String.IsNullOrEmpty(serialno.Trim()))
                {
                    serialno = "<None>";
                }
                return serialno;
            }
        }

        // -- 厂家型号
        private string modelno = null;
        public string ModelNO
        {
            get 
            {
                if (modelno == null || String.IsNullOrEmpty(modelno.Trim()))
                {
                    modelno = "<None>";
                }
                return modelno;
            }
        }

        // -- 设备密码
        private string password = null;
        public string Password
        {
            get { return password; }
        }
        // -- 设备无线号码
        string radioNo = null;
        public string RadioNo
        {
            get { return radioNo;}
            // Unlike the other parsed fields, this one can be overwritten from outside after
            // parsing.
            set
            {
                if (radioNo != value)
                {
                    radioNo = value;
                }
            }
        }
        // -- 主频段
        private int primaryBand = 0;
        public int PrimaryBand
        {
            get { return primaryBand;}
        }
        // -- 副频段
        private int secondaryBand = 0;
        public int SecondaryBand
        {
            get {return secondaryBand;}
        }
        // -- 板卡类型
        private int boardType = 0;
        public int BoardType
        {
            get {return boardType;}
        }

        // -- 功能类别
        private int functionType = 0;
        public int FunctionType
        {
            get {return functionType;}
        }

        // -- 出厂日期
        private string manufactureDate = null;
        public string ManufactureData
        {
            get { return manufactureDate; }
        }

        //厂家参数
        private string factoryParameter = null;
        public string FactoryParameter
        {
            get
            {
                return factoryParameter; 
            }
        }

        //通信方式
        private uint protocolMode = 0;
        public uint ProtocolMode
        {
            get { return protocolMode; }
        }

        //预留字段
        private byte[] reserve = null;
        public byte[] Reserve
        {
            get { return reserve; }
        }
        #endregion
        #region 成员函数定义

        public HandsShakeInfo(UInt16 pID, UInt16 pType, UInt16 bID, ushort ver)
        {
            productID = pID;
            productType = pType;
            businessID = bID;
        }

        public HandsShakeInfo(UInt16 pID, UInt16 pType, UInt16 bID, ushort ver, byte[] res)
            : this(pID, pType, bID, ver)
        {
            reserve = res;
        }

        public HandsShakeInfo(UInt16 pID, UInt16 pType, UInt16 bID)
            : this(pID, pType, bID, 0)
        {
        }

        /// <summary>
        /// Replaces only the instance's database version; g_swVersion and g_protocolVersion are
        /// left as they are.
        /// </summary>
        public void renewDBVersion(string version)
        {
            u3dbVersion = version;
        }

        public HandsShakeInfo()
        {
        }

        /// <summary>
        /// BusinessID and every parsed field are ignored, so two devices match when their product
        /// ID and product type are equal.
        /// </summary>
        public bool IsSameTypeMachine(HandsShakeInfo hsi)
        {
            if (hsi == null)
            {
                return false;
            }
            return (ProductID == hsi.ProductID && ProductType == hsi.ProductType);
        }

        public void AnalyzeHightDeviceInfo(string fileName)
        {
            if (File.Exists(fileName) == false)
                return;
            string[] fileLines = File.ReadAllLines(fileName);
            
            if (fileLines.Length != 10)
                return;

            // A 56-character line packs a 40-character model and a 16-character serial. Any other
            // length is taken whole as the serial and leaves the model null, which ModelNO then
            // reports as "<None>".
            if (fileLines[1].Length == 56) //解析长型号
            {
                modelno = fileLines[1].Substring(0, 40);
                serialno = fileLines[1].Substring(40, 16);
                
            }
            else
            {
                modelno = null;
                serialno = fileLines[1];
            }
            password = fileLines[2];

            radioNo = fileLines[3];
            int mulBand = Convert.ToInt32(fileLines[4]);

            // Only the low 16 bits are used. High-byte bits 7–6 give the function type, bits 5–2
            // the board type, high bits 1–0 joined with low bits 7–5 the five-bit secondary band,
            // and low bits 4–0 the primary band. Example: 39525 (0x9A65) gives function 2, board
            // 6, secondary 16+3=19 and primary 5.
            int mulBand_high = (mulBand & 0xff00) >> 8;
            int mulBand_low = (mulBand & 0xff);

            functionType = mulBand_high >> 6;
            boardType = (mulBand_high >> 2) & 0x0f;
            secondaryBand = (byte)((mulBand_high & 0x03) << 3) + (byte)((mulBand_low >> 5) & 0x07);
            primaryBand = mulBand_low & 0x1f;

            manufactureDate = fileLines[5];
            string strFWVer = fileLines[6];

            // The parts are software:internal:database:protocol. A single part fills both the
            // software and internal versions, missing parts become empty or 0, and parts after the
            // fourth are ignored. A non-numeric fourth part makes Convert.ToInt32 throw. Example:
            // "2.1:17:5:3" gives 2.1, 17, 5 and protocol 3.
            string[] arrFWVer = strFWVer.Split(new char[] { ':' });
            if (arrFWVer.Length == 0)
            {
                swVersion = "";
                internalVersion = "";
                u3dbVersion = "";
                protocolVersion = 0;
            }
            else if (arrFWVer.Length == 1)
            {
                swVersion = arrFWVer[0];
                internalVersion = arrFWVer[0];
                u3dbVersion = "";
                protocolVersion = 0;
            }
            else if (arrFWVer.Length == 2)
            {
                swVersion = arrFWVer[0];
                internalVersion = arrFWVer[1];
                u3dbVersion = "";
                protocolVersion = 0;
            }
            else if (arrFWVer.Length == 3)
            {
                swVersion = arrFWVer[0];
                internalVersion = arrFWVer[1];
                u3dbVersion = arrFWVer[2];
                protocolVersion = 0;
            }
            else if (arrFWVer.Length >= 4)
            {
                swVersion = arrFWVer[0];
                internalVersion = arrFWVer[1];
                u3dbVersion = arrFWVer[2];
                protocolVersion = Convert.ToInt32(arrFWVer[3].ToString());
            }
            g_protocolVersion = protocolVersion;
            g_swVersion = swVersion;

            hwVersion = fileLines[7];
            factoryParameter = fileLines[8];
            // Unsigned decimal; negative or non-numeric text throws after every other field is
            // set.
            protocolMode = Convert.ToUInt32(fileLines[9]);
        }

        public void AnalyzeHightDeviceInfo(byte[] data)
        {
            if (data == null || data.Length < 4)
                return;

            int pos = 0;

            string device = null;
            device = GetFieldValue(data, ref pos);
            if (device == null)
            {
                return;
            }

            if (device.Length == 56) //解析长型号
            {
                modelno = device.Substring(0, 40);
                serialno = device.Substring(40, 16);

            }
            else
            {
                modelno = null;
                serialno = device;
            }

            password = GetFieldValue(data, ref pos);
            if (password == null)
            {
                return;
            }

            radioNo = GetFieldValue(data, ref pos);
            if (radioNo == null)
            {
                return;
            }

            // The band is two raw bytes, high then low, decoded exactly like the low 16 bits of
            // the text-file number.
            if (data.Length < pos + 2)
            {
                return;
            }

            int mulBand_high = data[pos];
            int mulBand_low = data[pos + 1];

            functionType = mulBand_high >> 6;
            boardType = (mulBand_high >> 2) & 0x0f;
            secondaryBand = (byte)((mulBand_high & 0x03) << 3) + (byte)((mulBand_low >> 5) & 0x07);
            primaryBand = mulBand_low & 0x1f;
            pos += 2;

            manufactureDate = GetFieldValue(data, ref pos);
            if (manufactureDate == null)
            {
                return;
            }

            string strFWVer = GetFieldValue(data, ref pos);
            if (strFWVer == null)
            {
                return;
            }

            string[] arrFWVer = strFWVer.Split(new char[] { ':' });
            if (arrFWVer.Length == 0)
            {
                swVersion = "";
                internalVersion = "";
                u3dbVersion = "";
                protocolVersion = 0;
            }
            else if (arrFWVer.Length == 1)
            {
                swVersion = arrFWVer[0];
                internalVersion = arrFWVer[0];
                u3dbVersion = "";
                protocolVersion = 0;
            }
            else if (arrFWVer.Length == 2)
            {
                swVersion = arrFWVer[0];
                internalVersion = arrFWVer[1];
                u3dbVersion = "";
                protocolVersion = 0;
            }
            else if (arrFWVer.Length == 3)
            {
                swVersion = arrFWVer[0];
                internalVersion = arrFWVer[1];
                u3dbVersion = arrFWVer[2];
                protocolVersion = 0;
            }
            else if (arrFWVer.Length >= 4)
            {
                swVersion = arrFWVer[0];
                internalVersion = arrFWVer[1];
                u3dbVersion = arrFWVer[2];
                protocolVersion = Convert.ToInt32(arrFWVer[3].ToString());
            }
            g_protocolVersion = protocolVersion;
            g_swVersion = swVersion;

            hwVersion = GetFieldValue(data, ref pos);
            if (hwVersion == null)
            {
                return;
            }

            factoryParameter = GetFieldValue(data, ref pos);
            if (factoryParameter == null)
            {
                return;
            }

            // The protocol mode needs four more bytes, combined most significant first: 00 00 01
            // 02 gives 258. With fewer bytes the method returns and protocolMode keeps its old
            // value.
            if (data.Length < pos + 4)
            {
                return;
            }
            /* 通信方式 */
            protocolMode = (uint)(data[pos] * 256 * 256 * 256 + data[pos + 1] * 256 * 256 + data[pos + 2] * 256 + data[pos + 3]);
            pos += 4;
        }

        /// <summary>
        /// Reads a four-byte length, reversed before DataConvert.ToInt, then that many value bytes,
        /// of which the last is not decoded; pos moves past the whole field. Example: length 6 at
        /// pos 0 decodes bytes 4–8 and leaves pos at 10. It returns null only when fewer than four
        /// bytes remain for the length. A zero, negative or too-large length returns an empty
        /// string, with pos already past the length.
        /// </summary>
        private String GetFieldValue(byte[] data, ref Int32 pos)
        {
            /* 获取Value长度 */
            if (data.Length < pos + 4)
            {
                return null;
            }
            byte[] lenBytes = new byte[4];
            Array.Copy(data, pos, lenBytes, 0, 4);
            Array.Reverse(lenBytes);
            Int32 len = DataConvert.ToInt(lenBytes);
            pos += 4;

            /* 获取Value */
            if (len < 0 || data.Length - pos < len)
            {
                return String.Empty;
            }
            if (len != 0)
            {
                Byte[] valueBytes = new Byte[len - 1];
                Array.Copy(data, pos, valueBytes, 0, len - 1);
                pos += len;
                return DataConvert.ToString(valueBytes);
            }
            else
            {
                return String.Empty;
            }
        }
        #endregion
    }
}
