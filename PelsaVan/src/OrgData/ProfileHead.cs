using System;

namespace PelsaVan.OrgData
{
    /// <summary>
    /// 配置文件头信息
    /// 
    /// 数据库文件格式：
    /// 
    /// 版本信息(2位byte)(2位保存文件大小)
    /// 保存时间(4Byte)
    /// 创建者C4(2Byte) + 保存文件大小(64k以下暂定2Byte)
    /// 文件头CRC16(2Byte)
    /// 文件体CRC16(2Byte)(长度:2bytes)
    /// 
    /// 备用区（16byte）
    /// 
    /// 文件内容长度
    /// 文件内容
    /// </summary>
    public class ProfileHead
    {
        private DateTime exprotDate;
        /// <summary>
        /// 导出时间 4Byte + 备用8Byte
        /// </summary>
        public DateTime ExprotDate
        {
            // The setter stores any DateTime as given, including default(DateTime) when never
            // assigned.
            get { return exprotDate; }
            set { exprotDate = value; }

        }
        private string ppsVersion;
        /// <summary>
        /// 创建配置文件的软件版本 (可以将版本拆分，2byte)
        /// </summary>
        public string PpsVersion
        {
            // Stored as a string here although the header reserves only a fixed byte width for it,
            // so any packing into bytes happens outside this class.
            get { return ppsVersion; }
            set { ppsVersion = value; }
        }
        /// <summary>
        /// 用户ID(4bytes)
        /// </summary>
        private int createBy;
        /// <summary>
        /// 用户ID(4bytes
        /// </summary>
        public int CreateBy
        {
            get { return createBy; }
            set { createBy = value; }
        }
        /// <summary>
        /// 当前是否选择为选择写入数据
        /// </summary>
        private bool isSelect;
        /// <summary>
        /// 当前是否选择为选择写入数据
        /// </summary>
        public bool IsSelect
        {
            // Defaults to false, so a new header is not selected for writing until set.
            get { return isSelect; }
            set { isSelect = value; }
        }


        /// <summary>
        /// 外部数据库路径
        /// </summary>
        private string dBFilePath;
        /// <summary>
        /// 外部数据库路径
        /// </summary>
        public string DBFilePath
        {
            // Left null when no external database path is assigned.
            get { return dBFilePath; }
            set { dBFilePath = value; }
        }
    }
    /// <summary>
    /// 配置文件中各个字段的长度
    /// </summary>
    public class FileLength
    {
        /// <summary>
        /// Sizes are byte counts per field; header is listed as its own total, so changing a field
        /// size here does not update it.
        /// </summary>
        public const int leadingCode = 4; //文件前导码4个字节：10 E2 F3 99
        public const int version = 1;
        public const int productID = 1;
        public const int mainVersion = 2;
        public const int subVersion = 2;
        public const int createTime = 4;
        public const int fileCount = 2;
        public const int headCRC = 2;
        public const int fileSize = 4;
        public const int BodyCRC = 2;
        public const int header = 18;

        /// <summary>
        /// Profile IDs take 36 characters, the same width as the backup log ID.
        /// </summary>
        public const int profileID = 36;

    }
}
