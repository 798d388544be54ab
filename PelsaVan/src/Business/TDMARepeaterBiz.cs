/*
 * Loads and saves a TDMA repeater settings record, supplies default settings, and lists zones when
 * repeater mode applies. Each method opens its own repository on the database file at
 * PathsManagement.DbFileFullPath, so no state is shared between calls. Loading falls back to the
 * defaults on any exception, and saving runs inside a repository transaction.
 */
using System;
using System.Collections.Generic;

using PelsaVan.FilePath;
using PelsaVan.OrgData;

namespace PelsaVan.Business
{
    public class TDMARepeaterBiz : ITDMARepeaterBiz
    {
        public TDMARepeater GetTdmaRepeaterEntity()
        {
            TDMARepeater tEntity = null;

            try
            {
                U4PPSDataRepository U4DataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);

                tEntity = U4DataRepository.GetTdmaRepeaterEntity();
            }
            catch
            {
                // Any exception from opening the repository or reading the record is swallowed
                // here, so callers always get a usable entity.
                tEntity = this.GetDefaultTdmaRepeaterEntity();
            }

            return tEntity;
        }

        public List<PelsaVan.ZoneData.Zone> GetRepeaterModeZoneList()
        {
            List<PelsaVan.ZoneData.Zone> zoneList = new List<PelsaVan.ZoneData.Zone>();
            try
            {
                U4PPSDataRepository U4DataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                string sqlWhere = null;
                List<PelsaVan.ZoneData.Zone> zs = U4DataRepository.GetAllZone();
                List<TransmitMode> trasnmitModes = U4DataRepository.GetAllTransmitModes(ref sqlWhere);
                // Only transmit modes of the Repeater type are looked up; the same sqlWhere
                // variable is passed by ref to every repository call.
                List<TransmitMode> reTransmitModes = trasnmitModes.FindAll(L => L.TransmitModeType == TransmitModeType.Repeater);
                List<RepeaterMode> reModes = new List<RepeaterMode>();
                foreach (TransmitMode t in reTransmitModes)
                {
                    reModes.Add(U4DataRepository.GetRepeaterMode(t.ID,ref sqlWhere));
                }
                // Zones are returned all-or-nothing: if no repeater mode has RepeaterType 3, the
                // list stays empty; one match adds every zone unfiltered.
                reModes = reModes.FindAll(M => M.RepeaterType == 3);
                if (reModes != null && reModes.Count > 0)
                {
                    foreach (PelsaVan.ZoneData.Zone z in zs)
                    {
                        zoneList.Add(z);
                    }
                }
            }
            catch (Exception ex)
            {
                throw ex;
            }

            return zoneList;
        }

        /// <summary>
        /// Returns true only when no exception was thrown; errMsg is passed through to the
        /// repository.
        /// </summary>
        public bool SaveTdmaRepeater(TDMARepeater tdmaReEntity, ref string errMsg)
        {
            try
            {
                U4PPSDataRepository U4DataRepository = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                U4DataRepository.BeginTransaction();
                U4DataRepository.SaveTdmaRepeater(tdmaReEntity, ref errMsg);
                U4DataRepository.CommitTransaction();
            }
            catch
            {
                return false;
            }
            return true;
        }

        /// <summary>
        /// Builds a new instance on each call, so callers may change it freely.
        /// </summary>
        public TDMARepeater GetDefaultTdmaRepeaterEntity()
        {
            TDMARepeater tEntity = new TDMARepeater();

            tEntity.AlertThreshold = 30;
            tEntity.MissingTimes = 5;
            tEntity.AckWaitTimeOut = 10;
            tEntity.RRNotifyTimes = 3;
            tEntity.RRZoneNo = null;

            return tEntity;
        }
    }
}
