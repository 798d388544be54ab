namespace ValnoLia.U3.CommraldafenLayer
{
    /// <summary>
    /// 包头校验和与数据CRC
    /// </summary>
    public static class DataCheck
    {
        /// <summary>
        /// 从start到end（含）的字节之和的低8位
        /// </summary>
        public static byte Check_Sum(byte[] data, int start, int end)
        {
            byte sum = 0;
            for (int i = start; i <= end; i++)
            {
                sum += data[i];
            }
            return sum;
        }

        /// <summary>
        /// 前length个字节的CRC-CCITT（低位先算，多项式0x8408，初值0），低字节在前
        /// </summary>
        public static byte[] CRC_CCITT_LSB(byte[] data, int length)
        {
            int crc = 0;
            for (int i = 0; i < length; i++)
            {
                crc ^= data[i];
                for (int bit = 0; bit < 8; bit++)
                {
                    crc = (crc & 1) != 0 ? (crc >> 1) ^ 0x8408 : crc >> 1;
                }
            }
            return new byte[] { (byte)crc, (byte)(crc >> 8) };
        }
    }
}
