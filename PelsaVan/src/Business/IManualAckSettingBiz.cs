/*
 * Dispatch-center manual acknowledgements are handled per entity (add, update, delete) or as one
 * DataTable saved at once, alongside a single int keep time.
 */
using System.Collections.Generic;
using System.Data;
using PelsaVan.OrgData;

namespace PelsaVan.Business
{
    public interface IManualAckSettingBiz : IBizBase
    {
        bool AddDispathCenterManualAck(DispathCenterManualAck manualAck, ref string errMsg);

        bool UpdateDispathCenterManualAck(DispathCenterManualAck manualAck, ref string errMsg);

        DispathCenterManualAck GetDefaultDispathCenterManualAck();

        List<DispathCenterManualAck> GetDispathCenterManualAckList();

        DataTable GetAllDispathCenterManualAck();

        /// <summary>
        /// The id here is an int, while most other deletes in these interfaces take string ids.
        /// </summary>
        bool DeleteDispathCenterManualAck(int manualAckId, ref string errMsg);

        bool SaveDispathCenterManualAck(DataTable dtManualAck);

        int GetManualACKKeepTime();

        bool SaveManualACKKeepTime(int keepTime);

        int GetMaxManualAckId();
    }
}
