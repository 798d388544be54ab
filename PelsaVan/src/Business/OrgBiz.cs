/*
 * Declares an organization business class adding nothing beyond its base.
 */
using ValnoLia.U3.SQLite;
using PelsaVan.FilePath;
using PelsaVan.OrgData;
using PelsaVan.DataRepository;


namespace PelsaVan.Business
{
    public class OrgBiz : BizBaze, IOrgBiz
    {
    }
}
