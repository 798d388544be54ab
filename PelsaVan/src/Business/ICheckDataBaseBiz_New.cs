/*
 * Database validation contract; each check returns a bool and reports its findings through a
 * CheckErrorStruct list passed by ref.
 */
using System.Collections.Generic;
using PelsaVan.OrgData;

namespace PelsaVan.Business
{
    public interface ICheckDataBaseBiz_New
    {
        /// <summary>
        /// 单数据参数合法性
        /// </summary>
        bool CheckParameter(ref List<CheckErrorStruct> lstErrorInfo);

        /// <summary>
        /// 逻辑一的N资源检测
        /// </summary>
        bool CheckMultiChannelScan(ref List<CheckErrorStruct> lstErrorInfo);
    }
}
