/*
 * Adds no members of its own: it derives from ExcelDataChecker and passes the workbook wrapper
 * unchanged to the base constructor.
 */
using Ionic.Zip;
using NLog;
using PPSLog;
using System.Linq.Expressions;
using PelsaVan.BaseData;
using PelsaVan.FilePath;
using U4G_Project.Commom;
using UniqueID;


namespace PelsaVan.Business.ImportByExcel
{
    public class ExcelDataChecker0_0_1 : ExcelDataChecker
    {
        public ExcelDataChecker0_0_1(ExcelLib excel) : base(excel)
        {
        }
    }
}
