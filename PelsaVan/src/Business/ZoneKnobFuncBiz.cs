/*
 * Wraps U4PPSDataRepository to read and save per-zone knob function records, along with zone and
 * GPS lists. Each method opens its own repository on PathsManagement.DbFileFullPath and shares
 * nothing with other calls. Reads return the repository result directly, or null on any exception.
 * SaveZoneKnob replaces a record by deleting and inserting it in one transaction.
 */
using System.Collections.Generic;

using PelsaVan.OrgData;
using PelsaVan.FilePath;
using PelsaVan.ZoneData;

namespace PelsaVan.Business
{
    /// <summary>
    /// Unlike ZoneBiz it does not derive from BizBaze, and it declares no fields.
    /// </summary>
    public class ZoneKnobFuncBiz : IZoneKnobFuncBiz
    {
        /// <summary>
        /// 筛选ZoneKnobFunc
        /// </summary>
        /// <param name="strZoneId"></param>
        /// <param name="intKnobIndex"></param>
        /// <returns></returns>
        public ZoneKnobFunc GetZoneKnobFuncByIDAndIndex(string strZoneId, int intKnobIndex)
        {
            U4PPSDataRepository reposity = null;
            try
            {
                reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Looks up one record by zone id and knob index. Null is returned on any
                // exception.
                return reposity.GetZoneKnobFuncByIDAndIndex(strZoneId, intKnobIndex);
 
            }
            catch
            {
                return null;
            }
        }


        /// <summary>
        /// 获取每个Zone的旋钮功能
        /// </summary>
        /// <param name="strZoneId"></param>
        /// <returns></returns>
        public List<ZoneKnobFunc> GetZoneKnobFuncById(string strZoneId)
        {
            U4PPSDataRepository reposity = null;
            try
            {
                reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Returns every knob function record the repository holds for strZoneId, or null
                // on failure.
                return reposity.GetZoneKnobFuncById(strZoneId);

            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 获取所有zone
        /// </summary>
        /// <returns></returns>
        public List<Zone> GetAllPPSsetZone()
        {
            U4PPSDataRepository reposity = null;
            try
            {
                reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                return reposity.GetAllPPSsetZone();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// 初始化全部Zone的旋钮功能
        /// </summary>
        /// <returns></returns>
        public List<ZoneKnobFunc> InitAllZoneKnobFunc(string strZoneId)
            {
            U4PPSDataRepository reposity = null;
                 try
                {
                             reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Returns the repository's InitAllZoneKnobFunc result for strZoneId unchanged, or
                // null on any exception.
                return reposity.InitAllZoneKnobFunc(strZoneId);
          
                 }
                catch
                {
                return null;
                 }
            }

        /// <summary>
        /// 获取gpsInform
        /// </summary>
        /// <returns></returns>
        public List<GPSInform> GetAllGpsInform()
        {
            U4PPSDataRepository reposity = null;
            try
            {
                reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // GPS records come from the same database file as the zone data.
                return reposity.GetAllGPSInfoList();
            }
            catch
            {
                return null;
            }
        }


        public bool SaveZoneKnob(ZoneKnobFunc zoneknobfunc)
        {
            U4PPSDataRepository reposity = null;
            try
            {
                reposity = new U4PPSDataRepository(PathsManagement.DbFileFullPath);
                // Delete then Insert inside one transaction writes the record anew. If either step
                // throws, CommitTransaction is skipped and false is returned.
                reposity.BeginTransaction();
                reposity.Delete(zoneknobfunc);
                reposity.Insert(zoneknobfunc);

                reposity.CommitTransaction();
                return true;
            }
            catch
            {
                return false;
            }
          
        }
    }
}
