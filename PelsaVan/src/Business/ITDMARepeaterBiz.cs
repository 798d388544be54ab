/*
 * Reads and saves the TDMA repeater entity and lists zones for repeater mode.
 */
using System.Collections.Generic;
using PelsaVan.OrgData;
using PelsaVan.ZoneData;

namespace PelsaVan.Business
{
    public interface ITDMARepeaterBiz
    {
        TDMARepeater GetTdmaRepeaterEntity();

        List<Zone> GetRepeaterModeZoneList();

        bool SaveTdmaRepeater(TDMARepeater tdmaReEntity, ref string errMsg);
    }
}
