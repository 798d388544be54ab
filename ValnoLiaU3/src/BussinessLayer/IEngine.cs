using System.Collections.Generic;
using System.Data;

namespace ValnoLia.U3.BussinessLayer
{
    /// <summary>
    /// 数据引擎：本地数据库（LocalEngine）或Web服务器（WebEngine）。
    /// 返回值为WebServer.HttpTransferStatus的值。
    /// </summary>
    public interface IEngine
    {
        /// <summary>
        /// 取数据类型的表；recordCount小于0不限条数，为0只取表结构；
        /// DataType.ID时condition为表名，返回下一个主键值
        /// </summary>
        List<DataTable> GetData(DataType dataType, int recordCount, string condition, string order);

        /// <summary>
        /// 保存表中增加、修改、删除的行
        /// </summary>
        int SaveData(List<DataTable> dataList);

        /// <summary>
        /// 保存文件到数据类型的档案中；文件名以"-"开头时删除该文件
        /// </summary>
        int SaveFile(DataType dataType, ArchiveType archiveType, string fileName);

        /// <summary>
        /// 取档案中的文件到localPath
        /// </summary>
        int GetFile(DataType dataType, ArchiveType archiveType, string file, string localPath);
    }

    /// <summary>
    /// 引擎类型
    /// </summary>
    public enum EngineType
    {
        Local,
        Web
    }

    /// <summary>
    /// 数据类型；值即数据库版本表的DatabaseType，Web服务器的u1至u5
    /// </summary>
    public enum DataType
    {
        MissingCar = 1,
        MissingPeople = 2,
        Suspect = 3,
        Tornado = 4,
        Map = 5,
        /// <summary>
        /// 表的下一个主键值
        /// </summary>
        ID = 6
    }

    /// <summary>
    /// 档案类型：数据类型文件夹下的子文件夹，None为数据类型文件夹本身
    /// </summary>
    public enum ArchiveType
    {
        None
    }
}
