/*
 * Base for business classes, giving them the database file path, a check that the file exists and
 * access to the PublicInfo record.
 */
using System;
using System.IO;
using PelsaVan.OrgData;
using PelsaVan.FilePath;

namespace PelsaVan.Business
{
    public class BizBaze : IBizBase
    {
        /// <summary>
        /// 获取DbFileIsExist
        /// </summary>
        /// <returns></returns>
        public bool DbFileIsExist()
        {
            return File.Exists(PathsManagement.DbFileFullPath);
        }

        /// <summary>
        /// 获取或设置数据库文件全路径
        /// </summary>
        public string DbFileFullPath
        {
            // Reads and writes the static PathsManagement.DbFileFullPath. Setting it on any
            // instance therefore changes the path that every repository created afterwards in
            // these classes is opened on.
            get
            {
                return PathsManagement.DbFileFullPath;
            }
            set
            {
                PathsManagement.DbFileFullPath = value;
            }
        }

        /// <summary>
        /// 获取PublicInfo实体对象
        /// </summary>
        /// <returns></returns>
        public PublicInfo GetPublicInfo()
        {
            // Any exception while opening the repository or reading from it yields null.
            try
            {
                IU4PPSDataRepository orgData = new U4PPSDataRepository(this.DbFileFullPath);
                return orgData.GetPublicInfo();
            }
            catch (Exception)
            {
                return null;
            }
        }
    }
}
