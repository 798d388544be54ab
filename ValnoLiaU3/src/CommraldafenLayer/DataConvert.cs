using System;
using System.IO;
using System.Text;

namespace ValnoLia.U3.CommraldafenLayer
{
    /// <summary>
    /// 协议数据的转换。整数与字节的转换按本机（小端）字节序，需要网络字节序的地方由调用者反转。
    /// </summary>
    public static class DataConvert
    {
        /// <summary>
        /// 设备字符串的编码
        /// </summary>
        private static readonly Encoding encoding = Encoding.UTF8;

        /// <summary>
        /// 小端字节转为整数，最多4字节
        /// </summary>
        public static int ToInt(byte[] data)
        {
            int value = 0;
            for (int i = Math.Min(data.Length, 4) - 1; i >= 0; i--)
            {
                value = (value << 8) | data[i];
            }
            return value;
        }

        /// <summary>
        /// 整数的低count个字节（小端）
        /// </summary>
        public static byte[] ToBytes(int value, int count)
        {
            byte[] data = new byte[count];
            Array.Copy(BitConverter.GetBytes(value), data, count);
            return data;
        }

        /// <summary>
        /// 整数的低count个字节，reverse为true时高字节在前
        /// </summary>
        public static byte[] ToBytes(int value, int count, bool reverse)
        {
            byte[] data = ToBytes(value, count);
            if (reverse)
                Array.Reverse(data);
            return data;
        }

        public static byte[] ToBytes(string text)
        {
            return encoding.GetBytes(text);
        }

        /// <summary>
        /// 取出start到end（含）的字节
        /// </summary>
        public static byte[] ToBytes(byte[] data, int start, int end)
        {
            byte[] part = new byte[end - start + 1];
            Array.Copy(data, start, part, 0, part.Length);
            return part;
        }

        /// <summary>
        /// 依次连接各段字节
        /// </summary>
        public static byte[] ToBytes(params byte[][] parts)
        {
            MemoryStream data = new MemoryStream();
            foreach (byte[] part in parts)
            {
                data.Write(part, 0, part.Length);
            }
            return data.ToArray();
        }

        /// <summary>
        /// 把低位low和高位high合为一个字节，high左移bits位
        /// </summary>
        public static byte ToByte(byte low, byte high, int bits)
        {
            return (byte)((high << bits) | low);
        }

        /// <summary>
        /// high为true时取右移bits位后的高位，否则取低bits位
        /// </summary>
        public static byte ToByte(byte value, int bits, bool high)
        {
            return (byte)(high ? value >> bits : value & ((1 << bits) - 1));
        }

        /// <summary>
        /// 设备要求的字节序（高字节在前）
        /// </summary>
        public static byte[] TransByteData(byte[] data)
        {
            byte[] trans = (byte[])data.Clone();
            Array.Reverse(trans);
            return trans;
        }

        public static object ToEnum(Type type, int value)
        {
            return Enum.ToObject(type, value);
        }

        /// <summary>
        /// 比较a从aIndex起与b从bIndex起的length个字节；任一为null或长度不够时为false
        /// </summary>
        public static bool Compare(byte[] a, byte[] b, int aIndex, int bIndex, int length)
        {
            if (a == null || b == null || a.Length < aIndex + length || b.Length < bIndex + length)
                return false;
            for (int i = 0; i < length; i++)
            {
                if (a[aIndex + i] != b[bIndex + i])
                    return false;
            }
            return true;
        }

        public static string ToString(byte[] data)
        {
            return encoding.GetString(data);
        }

        /// <summary>
        /// hex为true时给出十六进制，如"01-20-FF"
        /// </summary>
        public static string ToString(byte[] data, bool hex)
        {
            return hex ? BitConverter.ToString(data) : ToString(data);
        }
    }
}
