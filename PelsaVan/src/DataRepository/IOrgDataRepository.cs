/*
 * Joins IU4PPSDataRepository and IDataRepository, adding one call that takes a guid, two org IDs,
 * the groups and a copy flag.
 */
using System.Collections.Generic;
using PelsaVan.PpsSystemData;
using PelsaVan.OrgData;
using PelsaVan.SignalingStandard;

namespace PelsaVan.DataRepository
{
    public interface IOrgDataRepository : PelsaVan.Business.IU4PPSDataRepository, IDataRepository
    {
       void UpdateAllDataAfterCopy(string guid, string orgID, string nextOrgID, List<Group> allGroups, bool isCopy);
    }
}
