using System.Collections.Generic;
using PelsaVan.M1Data;
using PelsaVan.ManufactureData;
using PelsaVan.OrgData;
using PelsaVan.PpsSystemData;

namespace PelsaVan.DataRepository
{
    /// <summary>
    /// Manufacturing records for one product; the read-only properties hold the loaded data and the
    /// Save overloads write it back, each returning whether it succeeded.
    /// </summary>
    public interface IMfgDataRepository : IDataRepository
    {
        /// <summary>
        /// Saves the product code record; ProductCode returns the loaded one.
        /// </summary>
        bool Save(MfgProductCode mfgProductCode);

        /// <summary>
        /// Saves the barcode record shown by ProductInfo.
        /// </summary>
        bool Save(MfgProductInfo mfProductInfo);

        /// <summary>
        /// Saves the MSN record shown by ProductMsn.
        /// </summary>
        bool Save(MfgProductMsn mfProduction);

        /// <summary>
        /// 【Board info小对话框】点击OK，保存修改过的数据
        /// </summary>
        /// <param name="mBoardInfo">板卡信息</param>
        /// <returns></returns>
        bool Save(BoardInfo mBoardInfo);

        /// <summary>
        /// 【Board Info + 新増】主界面新增一行后，保存到数据库
        /// </summary>
        /// <param name="lstBoardInfo">板卡信息列表</param>
        /// <param name="mfProduction">产品MSN</param>
        /// <returns></returns>
        bool Save(List<BoardInfo> lstBoardInfo, MfgProductMsn mfProduction);

        /// <summary>
        /// 【Board Info小对话框】新増，在SQL表中增加一行记录
        /// </summary>
        /// <param name="mBoardInfo">板卡实体</param>
        /// <returns></returns>
        bool Add(BoardInfo mBoardInfo);

        /// <summary>
        /// 【Board Info小对话框】删除，删除指定的板卡信息
        /// </summary>
        /// <param name="ID">要删除的ID</param>
        /// <returns></returns>
        bool DeleteBoardInfoByType(string ID);

        /// <summary>
        /// 产品生产码
        /// </summary>
        MfgProductCode ProductCode { get; }

        /// <summary>
        /// 产品条码码
        /// </summary>
        MfgProductInfo ProductInfo { get; }

        /// <summary>
        /// 产品序列MSN
        /// </summary>
        MfgProductMsn ProductMsn { get; }

        /// <summary>
        /// 产品型号
        /// </summary>
        string Model { get; }

        /// <summary>
        /// 板卡信息
        /// </summary>
        List<BoardInfo> BoardInfoList { get; }
    }
}
