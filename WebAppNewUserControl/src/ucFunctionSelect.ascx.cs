/*
 * Builds a read-only summary of functions for one numbered step. BindControl points the shared
 * database path at the given file and reads the function types, the function definitions and the
 * customer's function selections. It joins the selections to the definitions by FunctionID.
 * Functions with FucntionOnOff equal to 1 fill a two-column grid along with a count message. For
 * each function type, the enabled functions not flagged 1 fill their own two-column table. The
 * repeater hands each of these tables to a nested unEnableDisableFuntion control in ItemDataBound.
 */
#region Using

using RenleVik;
using RenleVik.Properties;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Resources;
using PelsaVan.Business;
using PelsaVan.BusinessData;
using PelsaVan.DataRepository;
using PelsaVan.FilePath;

#endregion

namespace WebApp.NewUserControl
{
    public partial class ucFunctionSelect : System.Web.UI.UserControl
    {
        #region Private Functions

        protected void Page_Load(object sender, System.EventArgs e)
        {
            Translate();
        }
        #endregion

        #region Public Functions

        public void BindControl(string dbPath, int order,string isJustView)
        {
            // The lock is held across both setting PathsManagement.DbFileFullPath and every read
            // that follows. Another binding under the same lock therefore cannot change the path
            // partway through.
            lock (PathsManagement.DbFileFullPathLock)
            {
            // The title is the step number, three spaces and the localised caption. For example,
            // order 3 gives "3.   " followed by that text.
            lblMainTitle.Text = order.ToString() + ".   " + LKeyU4.U4PPS_Step_Fun;
            
            var dbf = new U4PPSDataRepository(dbPath);
            // The connection string of the repository opened on dbPath becomes the global database
            // path. The repository and business objects created next take no path argument.
            PathsManagement.DbFileFullPath = ((SQLiteDataRepository)dbf).ConnString;

            IBaseDataRepository baseDataFactory = new BaseDataRepository();
            IFunSelectBiz funSelectBiz = new FunSelectBiz();

            var fTypeList = baseDataFactory.GetAllFunctionType();
            var functionList = baseDataFactory.GetAllFunctions();

            var customerFun = funSelectBiz.GetAllCustomerFunctionList();

            // This is an inner join. A selection with no matching definition is dropped, and so is
            // a definition that was never selected. A duplicated FunctionID yields one item for
            // each matching pair.
            var funcationItems =
            from fs in customerFun
            join fun in functionList
            on fs.FunctionID equals fun.FunctionID
            select new { FunctionID = fs.FunctionID, FunctionName = fun.FunctionName, fs.Enable, fun.FucntionOnOff };

            // Standard functions are the items with FucntionOnOff equal to 1. They are kept
            // whatever their Enable value, and the count label reports how many there are.
            var funcationItemsList = funcationItems.ToList();

            ////标准功能
            funcationItemsList = funcationItemsList.FindAll(f => f.FucntionOnOff == 1);

            ////统计功能数量提示
            lblCount.Text = string.Format(LKeyU4.frmFunctionSetting_TotalFunctionCount, funcationItemsList.Count);
            DataTable dtFun1 = new DataTable();
            dtFun1.Columns.Add("Function1");
            dtFun1.Columns.Add("Function2");

            // The row count is half the item count, rounded up. For example, 5 items give 3 rows:
            // items 0, 2 and 4 go to Function1, items 1 and 3 go to Function2, and Function2 is
            // left empty in the last row. Zero items give a table with no rows.
            var rowsFuns = funcationItemsList.Count % 2 == 0 ? funcationItemsList.Count / 2 : funcationItemsList.Count / 2 + 1;
            // Rows are created first and filled by index i / 2, then added to the table in order
            // afterwards.
            DataRow[] rws = new DataRow[rowsFuns];
            for (var i = 0; i < rws.Length; i++)
            {
                rws[i] = dtFun1.NewRow();
            }
            for (var i = 0; i < funcationItemsList.Count; i++)
            {
                if (i % 2 == 0)
                {
                    rws[i / 2]["Function1"] = funcationItemsList[i].FunctionName;
                }
                else
                {
                    rws[i / 2]["Function2"] = funcationItemsList[i].FunctionName;
                }
            }

            foreach (var dra in rws)
            {
                dtFun1.Rows.Add(dra);
            }
            dgvStandardFunction.DataSource = dtFun1;
            dgvStandardFunction.DataBind();


            var dataTable = new List<EnableDisableFunction>();
            // One EnableDisableFunction is added per function type, in fTypeList order. A type
            // with no enabled functions still gets an entry, whose table has no rows.
            for (int i = 0; i < fTypeList.Count; i++)
            {
                var fType = fTypeList[i];
                var funTypeFuns = from fs in customerFun
                                  join fun in functionList
                                  on fs.FunctionID equals fun.FunctionID
                                  where fun.TypeID == fType.TypeID
                                  select new { FunctionID = fs.FunctionID, FunctionName = fun.FunctionName, fs.Enable, fun.FucntionOnOff };


                // Only items not flagged 1 and whose customer Enable value is 1 are kept. Disabled
                // functions are left out entirely.
                var funTypeFunsList = funTypeFuns.ToList();

                ////可用功能
                funTypeFunsList = funTypeFunsList.FindAll(f => f.FucntionOnOff != 1 && f.Enable == 1);

                var endata = new EnableDisableFunction();
                endata.Title = fType.TypeName;
                endata.dtFunction = new DataTable();

                endata.dtFunction.Columns.Add("Function1");
                endata.dtFunction.Columns.Add("Function2");

                // This uses the same round-up pairing as the standard grid, applied to this type's
                // list.
                var rowsEn = funTypeFunsList.Count % 2 == 0 ? funTypeFunsList.Count / 2 : funTypeFunsList.Count / 2 + 1;
                DataRow[] dras = new DataRow[rowsEn];

                for (var ii = 0; ii < dras.Length; ii++)
                {
                    dras[ii] = endata.dtFunction.NewRow();
                }
                for (var ii = 0; ii < funTypeFunsList.Count; ii++)
                {
                    if (ii % 2 == 0)
                    {
                        dras[ii / 2]["Function1"] = funTypeFunsList[ii].FunctionName;
                    }
                    else
                    {
                        dras[ii / 2]["Function2"] = funTypeFunsList[ii].FunctionName;
                    }
                }

                foreach (var draren in dras)
                {
                    endata.dtFunction.Rows.Add(draren);
                }
                dataTable.Add(endata);
            }
            // DataBind raises ItemDataBound for each item, which binds the nested control with
            // that type's table.
            rpEnableDisableFuntion.DataSource = dataTable;
            rpEnableDisableFuntion.DataBind();
            }
        }

        #endregion


        private void Translate()
        { }

        /// <summary>
        /// Items without an unEnableDisableFuntion child are skipped. For the others, the item's
        /// EnableDisableFunction is cast from DataItem and passed to the child's BindControl.
        /// </summary>
        protected void rpEnableDisableFuntion_ItemDataBound(object sender, System.Web.UI.WebControls.RepeaterItemEventArgs e)
        {
            var fuctionItem = e.Item.FindControl("unEnableDisableFuntion");
            if (fuctionItem != null)
            {
                var enableDisable = (unEnableDisableFuntion)fuctionItem;
                var da = (EnableDisableFunction)e.Item.DataItem;
                enableDisable.BindControl(da);
            }
        }
    }
}
