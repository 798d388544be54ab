/*
 * Adds no behaviour to ExcelDataImporter; its constructor only hands the ExcelLib instance to the
 * base.
 */
using System.Windows.Forms;

using Microsoft.Office.Interop.Excel;

namespace PelsaVan.Business.ImportByExcel
{
    public class ExcelDataImporter0_0_1: ExcelDataImporter
    {
        public ExcelDataImporter0_0_1(ExcelLib excel) : base(excel)
        {
            
        }
    }
}
