/*
 * Common contract for the database file path, an existence check and public info.
 */
using PelsaVan.OrgData;

namespace PelsaVan.Business
{
    public interface IBizBase
    {
        string DbFileFullPath { get; set; }

        bool DbFileIsExist();

        PublicInfo GetPublicInfo();
    }
}
