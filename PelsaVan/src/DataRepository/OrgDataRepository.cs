using System.Collections.Generic;
using PelsaVan.Business;
using PelsaVan.OrgData;

namespace PelsaVan.DataRepository
{
    /// <summary>
    /// Organisation maintenance on a profile database.
    /// </summary>
    public class OrgDataRepository : U4PPSDataRepository, IOrgDataRepository
    {
        public OrgDataRepository(string conn)
            : base(conn)
        {
        }

        /// <summary>
        /// The copied organisation takes the copy's file name as its ID and the next number as its
        /// OrgID; its groups keep their IDs, which are unique within a profile.
        /// </summary>
        public void UpdateAllDataAfterCopy(string guid, string orgID, string nextOrgID, List<Group> allGroups, bool isCopy)
        {
            ExeNonQuery(string.Format("update tabOrganization_New set ID = '{0}', OrgID = '{1}' where OrgID = '{2}';", EscapeSqlText(guid), EscapeSqlText(nextOrgID), EscapeSqlText(orgID)));
        }
    }
}
