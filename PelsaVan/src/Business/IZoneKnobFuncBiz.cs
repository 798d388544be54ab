using System.Collections.Generic;
using PelsaVan.OrgData;
using PelsaVan.ZoneData;

namespace PelsaVan.Business
{
    /// <summary>
    /// Unlike the other service interfaces, this one does not extend IBizBase.
    /// </summary>
    public interface IZoneKnobFuncBiz
    {
        /// <summary>
        /// 根据ID获取zone knob function
        /// </summary>
        /// <param name="strZoneId"></param>
        /// <param name="intKnobIndex"></param>
        ZoneKnobFunc GetZoneKnobFuncByIDAndIndex(string strZoneId, int intKnobIndex);

        /// <summary>
        /// 根据zone id 获取zone knob function的所有设置
        /// </summary>
        List<ZoneKnobFunc> GetZoneKnobFuncById(string strZoneId);

        /// <summary>
        /// 获取PPS设置相关的Zone
        /// </summary>
        List<Zone> GetAllPPSsetZone();

        /// <summary>
        /// 获取gpsinform字段
        /// </summary>
        List<GPSInform> GetAllGpsInform();

        /// <summary>
        /// 生成基础默认数据
        /// </summary>
        /// <param name="strZoneId"></param>
        List<ZoneKnobFunc> InitAllZoneKnobFunc(string strZoneId);

        /// <summary>
        /// 保存Zone Knob Function表的单条记录
        /// </summary>
        bool SaveZoneKnob(ZoneKnobFunc Zoneknobfunc);
    }
}
