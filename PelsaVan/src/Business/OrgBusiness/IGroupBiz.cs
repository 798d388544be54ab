/*
 * Declares one read that returns all groups.
 */
using System.Collections.Generic;
using PelsaVan.OrgData;

namespace PelsaVan.Business.OrgBusiness
{
    public interface IGroupBiz : IBizBase
    {
        List<Group> GetAllGroups();
    }
}
