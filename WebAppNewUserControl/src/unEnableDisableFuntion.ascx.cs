/*
 * Shows one titled grid of function rows taken from an EnableDisableFunction, and hides the whole
 * panel when there are no rows.
 */
namespace WebApp.NewUserControl
{
    using System;
    using System.Web;
    using System.Web.UI.WebControls;
    using System.Web.UI.WebControls.WebParts;
    using System.Web.UI.HtmlControls;
    using RenleVik.Properties;

    public partial class unEnableDisableFuntion : System.Web.UI.UserControl
    {
        /// <summary>
        /// Page_Load event.
        /// </summary>
        /// <param name="sender">object sender.</param>
        /// <param name="e">EventArgs e.</param>
        protected void Page_Load(object sender, EventArgs e)
        {
            
        }

        /// <summary>
        /// Binding Control.
        /// </summary>
        /// <param name="function">The function list to show.</param>
        public void BindControl(EnableDisableFunction function)
        {
            lblFunction.Text = function.Title;
            // The table is bound even when it is null or empty, and the grid then shows no rows.
            dgvFunction.DataSource = function.dtFunction;
            dgvFunction.DataBind();

            // This method only ever hides the panel. Once hidden, it is not made visible again
            // here.
            if(function.dtFunction == null || function.dtFunction.Rows.Count == 0)
            {
                pnlFunction.Visible = false;
            }
        }
    }
}
