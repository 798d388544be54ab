/*
 * Declares an organization build class with no members.
 */
using PelsaVan.BaseData;
using PelsaVan.FilePath;
using PelsaVan.OrgData;
using PelsaVan.SignalingStandard;

namespace PelsaVan.Business.OrgBusiness
{
    public class BuildBusiness
    {
    }
}
