/*
 * Renders up to sixteen stored protocol settings into fixed table slots, each with a type name and
 * a parameter editor. BindControl hides every slot row, opens a repository on the given database
 * path and publishes its connection string through the shared PathsManagement.DbFileFullPath. It
 * then reads and sorts the settings and fills one slot per setting, taking each editor from
 * CreateParameterControl. The whole sequence runs while holding
 * PathsManagement.DbFileFullPathLock, the lock around that shared path. Settings past the
 * sixteenth are counted but get no slot.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using PelsaVan.Business;
using System.Web.UI.HtmlControls;
using PelsaVan.FilePath;
using PelsaVan;
using RenleVik.Properties;

namespace WebApp.NewUserControl
{
    public partial class ProtocolSetting : System.Web.UI.UserControl
    {
        /// <summary>
        /// Starts true and becomes false only when BindControl receives a non-empty dbPath together
        /// with isJustView equal to "1".
        /// </summary>
        bool m_CanView = true;

        protected void Page_Load(object sender, EventArgs e)
        {

        }

        #region Protocol 显示
        /// <summary>
        /// Fills the title, the count label and the slots in one pass. order becomes the title's
        /// numeric prefix: order 3 gives "3.   " followed by the localized step text. isJustView is
        /// compared as a string, so only the exact value "1" has any effect.
        /// </summary>
        public void BindControl(string dbPath, int order, string isJustView)
        {
            // The title, the repository and every child control are built inside this lock, so no
            // other holder of the same lock can change the shared path in between.
            lock (PathsManagement.DbFileFullPathLock)
            {
            lblFreSystemTitle.Text = order.ToString() + "." + "   " + LKeyU4.U4PPS_Step_C;
            if (!string.IsNullOrEmpty(dbPath))
            {
                // A non-empty dbPath is also required, so a view-only flag sent with an empty path
                // is ignored.
                if (!string.IsNullOrEmpty(isJustView) && isJustView == "1")
                {
                    m_CanView = false;
                }
            }
            // Every row is hidden before any setting is processed, so only slots that receive a
            // setting become visible. With an empty list every row stays hidden.
            SetAllProtocolDisable();
            
            // The repository is built on dbPath. Only its connection string is used here.
            PelsaVan.Business.U4PPSDataRepository repository = new PelsaVan.Business.U4PPSDataRepository(dbPath);
            // The cast throws InvalidCastException unless the repository is an
            // SQLiteDataRepository. The connection string stored here, not the raw dbPath, is what
            // each parameter control receives.
            PathsManagement.DbFileFullPath = ((PelsaVan.DataRepository.SQLiteDataRepository)repository).ConnString;

            // ProtocolBiz takes no path argument.
            IProtocolBiz protocolBiz = new ProtocolBiz();
            List<PelsaVan.OrgData.ProtocolSetting> protocolSettings = protocolBiz.GetProtocolSetting();
            // A null result is turned into an empty list, so the count label shows 0 and the loop
            // below does not run.
            if (protocolSettings == null)
                protocolSettings = new List<PelsaVan.OrgData.ProtocolSetting>();
            // List.Sort with no comparer uses the element type's own comparison and throws
            // InvalidOperationException if the type has none. The order it produces decides which
            // slot each setting lands in.
            protocolSettings.Sort();
            if (protocolSettings != null)
            {
                // Shows the full count, including any settings beyond the sixteen slots that can
                // be displayed.
                this.lblProtocolCount.Text = protocolSettings.Count.ToString();
            }
            for (int i = 0; i < protocolSettings.Count; i++)
            {
                // The stored value goes through text into ProtocolType. Enum.Parse accepts either
                // a member name or a numeric string. A value that matches neither throws
                // ArgumentException, which is not caught in this method.
                ProtocolType type = (ProtocolType)Enum.Parse(typeof(ProtocolType), protocolSettings[i].ProtocolType.ToString());
                // The path and the setting's ID go to the editor, which binds its own data. The
                // result is null for types without an editor.
                Control control = CreateParameterControl(type, PathsManagement.DbFileFullPath, protocolSettings[i].ID);
                string tname = WebApp.Function.TranslateMethods.GetProtocolTypeString(type);
                // Index i maps to slot i + 1: rows Tr(2i+1) and Tr(2i+2), label
                // lblProtocolType(i+1) and Panel(i+1). For example, i = 2 shows Tr5 and Tr6,
                // labels lblProtocolType3 and fills Panel3. Indexes 16 and above match no case, so
                // those settings are skipped.
                switch (i)
                {
                    case 0:
                        this.Tr1.Visible = true;
                        this.Tr2.Visible = true;
                        this.lblProtocolType1.Text = tname;
                        // A null editor still leaves the slot's rows visible with the type name,
                        // but the panel stays empty.
                        if (control != null)
                        {
                            this.Panel1.Controls.Add(control);
                        }
                        break;
                    case 1:
                        this.Tr3.Visible = true;
                        this.Tr4.Visible = true;
                        this.lblProtocolType2.Text = tname;
                        if (control != null)
                        {
                            this.Panel2.Controls.Add(control);
                        }
                        break;
                    case 2:
                        this.Tr5.Visible = true;
                        this.Tr6.Visible = true;
                        this.lblProtocolType3.Text = tname;
                        if (control != null)
                        {
                            this.Panel3.Controls.Add(control);
                        }
                        break;
                    case 3:
                        this.Tr7.Visible = true;
                        this.Tr8.Visible = true;
                        this.lblProtocolType4.Text = tname;
                        if (control != null)
                        {
                            this.Panel4.Controls.Add(control);
                        }
                        break;
                    case 4:
                        this.Tr9.Visible = true;
                        this.Tr10.Visible = true;
                        this.lblProtocolType5.Text = tname;
                        if (control != null)
                        {
                            this.Panel5.Controls.Add(control);
                        }
                        break;
                    case 5:
                        this.Tr11.Visible = true;
                        this.Tr12.Visible = true;
                        this.lblProtocolType6.Text = tname;
                        if (control != null)
                        {
                            this.Panel6.Controls.Add(control);
                        }
                        break;
                    case 6:
                        this.Tr13.Visible = true;
                        this.Tr14.Visible = true;
                        this.lblProtocolType7.Text = tname;
                        if (control != null)
                        {
                            this.Panel7.Controls.Add(control);
                        }
                        break;
                    case 7:
                        this.Tr15.Visible = true;
                        this.Tr16.Visible = true;
                        this.lblProtocolType8.Text = tname;
                        if (control != null)
                        {
                            this.Panel8.Controls.Add(control);
                        }
                        break;
                    case 8:
                        this.Tr17.Visible = true;
                        this.Tr18.Visible = true;
                        this.lblProtocolType9.Text = tname;
                        if (control != null)
                        {
                            this.Panel9.Controls.Add(control);
                        }
                        break;
                    case 9:
                        this.Tr19.Visible = true;
                        this.Tr20.Visible = true;
                        this.lblProtocolType10.Text = tname;
                        if (control != null)
                        {
                            this.Panel10.Controls.Add(control);
                        }
                        break;
                    case 10:
                        this.Tr21.Visible = true;
                        this.Tr22.Visible = true;
                        this.lblProtocolType11.Text = tname;
                        if (control != null)
                        {
                            this.Panel11.Controls.Add(control);
                        }
                        break;
                    case 11:
                        this.Tr23.Visible = true;
                        this.Tr24.Visible = true;
                        this.lblProtocolType12.Text = tname;
                        if (control != null)
                        {
                            this.Panel12.Controls.Add(control);
                        }
                        break;
                    case 12:
                        this.Tr25.Visible = true;
                        this.Tr26.Visible = true;
                        this.lblProtocolType13.Text = tname;
                        if (control != null)
                        {
                            this.Panel13.Controls.Add(control);
                        }
                        break;
                    case 13:
                        this.Tr27.Visible = true;
                        this.Tr28.Visible = true;
                        this.lblProtocolType14.Text = tname;
                        if (control != null)
                        {
                            this.Panel14.Controls.Add(control);
                        }
                        break;
                    case 14:
                        this.Tr29.Visible = true;
                        this.Tr30.Visible = true;
                        this.lblProtocolType15.Text = tname;
                        if (control != null)
                        {
                            this.Panel15.Controls.Add(control);
                        }
                        break;
                    case 15:
                        this.Tr31.Visible = true;
                        this.Tr32.Visible = true;
                        this.lblProtocolType16.Text = tname;
                        if (control != null)
                        {
                            this.Panel16.Controls.Add(control);
                        }
                        break;
                }
            }
            }
        }


        #region 创建控件
        /// <summary>
        /// Loads the matching .ascx by virtual path through Page.LoadControl and casts it to its
        /// code-behind type. It then calls that type's BindControl with the database path and
        /// setting ID. DVOA and MDC1200 share one editor. A type with no case returns null.
        /// </summary>
        private Control CreateParameterControl(ProtocolType type, string dbPath, string protocolSettingID)
        {
            Control returnControl = null;
            try
            {
                // The cast after each LoadControl throws if the loaded control is not of the
                // expected type. That exception is caught below like any other.
                switch (type)
                {
                    case ProtocolType.TwoTone:
                        returnControl = this.Page.LoadControl("~/NewUserControl/ucTwoToneParameter.ascx");
                        ((ucTwoToneParameter)returnControl).BindControl(dbPath, protocolSettingID);
                        break;
                    case ProtocolType.FiveSixTone:
                        returnControl = this.Page.LoadControl("~/NewUserControl/ucFiveToneParameter.ascx");
                        ((ucFiveToneParameter)returnControl).BindControl(dbPath, protocolSettingID);
                        break;
                    case ProtocolType.DVOA:
                    case ProtocolType.MDC1200:
                        returnControl = this.Page.LoadControl("~/NewUserControl/ucMDCParameter.ascx");
                        ((ucMDCParameter)returnControl).BindControl(dbPath, protocolSettingID);
                        break;
                    case ProtocolType.DMR:
                        returnControl = this.Page.LoadControl("~/NewUserControl/ucDMRParameter.ascx");
                        ((ucDMRParameter)returnControl).BindControl(dbPath, protocolSettingID);
                        break;
                    case ProtocolType.P25C:
                        returnControl = this.Page.LoadControl("~/NewUserControl/ucP25CParameter.ascx");
                        ((ucP25CParameter)returnControl).BindControl(dbPath, protocolSettingID);
                        break;
                    case ProtocolType.P25T:
                        returnControl = this.Page.LoadControl("~/NewUserControl/ucP25TParameter.ascx");
                        ((ucP25TParameter)returnControl).BindControl(dbPath, protocolSettingID);
                        break;
                }
            }
            catch (Exception ex)
            {
                // Any failure while loading or binding an editor is shown as an error label in
                // that slot, so one broken setting does not stop the remaining slots from
                // rendering.
                returnControl = new System.Web.UI.WebControls.Label();
                (((System.Web.UI.WebControls.Label)(returnControl))).Text = "Loading Data Error:" + ex.Message;
            }
            return returnControl;
        }
        #endregion
        #endregion

        #region Protocol Tr Visible
        /// <summary>
        /// Hides all 32 rows, two for each of the sixteen slots. BindControl calls this before
        /// re-showing only the slots it fills.
        /// </summary>
        private void SetAllProtocolDisable()
        {
            Tr1.Visible = false;
            Tr2.Visible = false;
            Tr3.Visible = false;
            Tr4.Visible = false;
            Tr5.Visible = false;
            Tr6.Visible = false;
            Tr7.Visible = false;
            Tr8.Visible = false;
            Tr9.Visible = false;
            Tr10.Visible = false;
            Tr11.Visible = false;
            Tr12.Visible = false;
            Tr13.Visible = false;
            Tr14.Visible = false;
            Tr15.Visible = false;
            Tr16.Visible = false;
            Tr17.Visible = false;
            Tr18.Visible = false;
            Tr19.Visible = false;
            Tr20.Visible = false;
            Tr21.Visible = false;
            Tr22.Visible = false;
            Tr23.Visible = false;
            Tr24.Visible = false;
            Tr25.Visible = false;
            Tr26.Visible = false;
            Tr27.Visible = false;
            Tr28.Visible = false;
            Tr29.Visible = false;
            Tr30.Visible = false;
            Tr31.Visible = false;
            Tr32.Visible = false;
        }
        #endregion
    }
}
