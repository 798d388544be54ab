using System.Collections.Generic;
using PelsaVan.OrgData;

namespace PelsaVan.Business
{
    /// <summary>
    /// Failure text comes back through errMsg, so callers should read it only after a false or null
    /// result.
    /// </summary>
    public interface IArtilleryBiz
    {
        /// <summary>
        /// Get all artillery data in Database
        /// </summary>
        /// <returns>Return list of artillery data</returns>
        List<ArtilleryParam> GetAllArtillery(ref string errMsg);

        /// <summary>
        /// Get artillery data by id
        /// </summary>
        /// <param name="strId">Artillery Param id</param>
        /// <returns>Return artillery data in OrgData object</returns>
        ArtilleryParam GetArtilleryById(string strId, ref string errMsg);

        /// <summary>
        ///add new or Update Artillery Setting  according Artillery Entity
        /// </summary>
        bool SaveArtilleryParam(ArtilleryParam artilleryEntity, OpCode op, ref string errMsg);

        /// <summary>
        /// delete Artillery data
        /// </summary>
        bool Delete(string strId, ref string errMsg);
    }
}
