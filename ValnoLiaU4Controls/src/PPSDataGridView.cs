/*
 * Extends DataGridView so that column headers are filled from a localized list looked up by
 * LanguageKey, and so that the grid mirrors its position when the current language uses right
 * layout mode. Header text is refreshed when the key is set and whenever a column is added,
 * renamed or gets a new header cell. For positioning, the first non-(0,0) location assigned
 * through the Location property is recorded, and placement is recomputed from it on parent change,
 * on resize and on the first location change.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using RenleVik;
using System.ComponentModel;
namespace ValnoLia.U4.Controls
{
    /// <summary>
    /// PPSDataGridViewΑ
    /// 楷冞棒械宎
    ///  源滓妏眕郔遜腔UI躇
    /// </summary>
    public class PPSDataGridView : DataGridView, ILocalization, IControlLayout
    {
        private String m_languagekey = null;

        /// <remarks>
        /// 沭閥賤崔腔Location
        /// </remarks>
        private Point preLocation = Point.Empty;

        /// <remarks>
        /// 憩岆瘁晇隅怀黍昢珆尨婓挳輛俴奀痄倰Location
        /// </remarks>
        private bool setLocation = true;

        public PPSDataGridView()
        {
        }

        #region ILocalization 냥逄晟统郔

        /// <summary>
        /// <para>DESC:童雓潰⺼鐽腔Text趼睫</para>
        /// <para>OUTPUT:昹撻腔Text趼睫</para>
        /// </summary>
        [Description("扢离嗣逄晟腔Key")]
        [Category("Localization Key")]
        [DefaultValue("")]
        public String LanguageKey
        {
            set
            {
                m_languagekey = value;
                // A null or empty key leaves the headers as they are.
                if (value != string.Empty && value != null)
                {
                    FillLanguage(LanguageManager.Instance[LanguageKey]);
                }
            }
            get
            {
                return m_languagekey;
            }
        }

        /// <summary>
        /// 纔剿遛統隅嗣逄晟ㄛ統隅雓揭晇隅俴
        /// </summary>
        /// <remarks>
        /// 眈萸Columns.Add(DataGridViewColumn column)
        /// </remarks>
        protected override void OnColumnAdded(DataGridViewColumnEventArgs e)
        {
            // Refreshing before the base handler means the headers are already localized when
            // ColumnAdded subscribers run.
            FillLanguage(LanguageManager.Instance[LanguageKey]);
            base.OnColumnAdded(e);
        }

        /// <summary>
        /// 腔翑隅冞腔Name凳埭締遊ㄛ髡夔雓優羲
        /// </summary>
        protected override void OnColumnNameChanged(DataGridViewColumnEventArgs e)
        {
            FillLanguage(LanguageManager.Instance[LanguageKey]);
            base.OnColumnNameChanged(e);
        }

        /// <summary>
        /// 腔翑隅冞腔啎夔釬腔凳埭觼釬徹沭隅ㄛ髡夔雓優羲
        /// </summary>
        protected override void OnColumnHeaderCellChanged(DataGridViewColumnEventArgs e)
        {
            FillLanguage(LanguageManager.Instance[LanguageKey]);
            base.OnColumnHeaderCellChanged(e);
        }

        //嗣逄晟楷冞漒釬ㄩ凳埭鰍味衵Ε弇ㄗName喳揹﹝
        //嚏鰍味瘁存ε弇樛籵曹0蛌1尨掀
        //渾最统郔珜疯 郔遜磁淕佽滓妏
        //蛌諳贕ridView 岆瘁綴奀在⺍諉扢离
        //蛌諳郔遜琿靡湮苤诒苺挪脤郔遜揹諳盓腔遜曹﹝
        //General郔遜0摯滓妏鰍味
        //疏噝巖郔遜0兩摯滓妏鰍味
        /// <summary>
        /// 尨蚚嗣逄晟赽Exceptin疏噝俚峈Table衎鼎腔꼝妏
        /// </summary>
        /// <param name="value"></param>
        public void FillLanguage(Object value)
        {
            // Null is ignored, and so is anything other than a List<LanguageItem>.
            if (value == null)
            {
                return;
            }

            if (value is List<LanguageItem>)
            {
                List<LanguageItem> tmpLanguageItems = value as List<LanguageItem>;
                foreach (DataGridViewColumn GridViewColumn in Columns)
                {
                    bool iskey = false;
                    foreach (LanguageItem item in tmpLanguageItems)
                    {
                        // Columns are matched by Name; when several items share the key, the last
                        // one wins, and an empty Name never matches.
                        if (GridViewColumn.Name == item.Key && GridViewColumn.Name != string.Empty)
                        {
                            GridViewColumn.HeaderText = item.ToString();
                            iskey = true;
                        }
                    }
                    if (!iskey)
                    {
                        // Unmatched columns fall back to the item at their index: with columns Id
                        // and Qty and a single item keyed Qty, Qty gets that item's ToString() and
                        // Id takes item 0's Value.
                        if (GridViewColumn.Index < tmpLanguageItems.Count)
                        {
                            GridViewColumn.HeaderText = tmpLanguageItems[GridViewColumn.Index].Value;
                        }
                    }
                }               
            }
        }       

        #endregion

        #region IControlLayout 냥逄晟統郔

        /// <remarks>
        /// 憩岆瘁晇隅怀黍昢珆尨婓挳輛俴奀痄倰Location
        /// </remarks>
        public bool SetLocation
        {
            get { return setLocation; }
            set
            {
                setLocation = value;
            }
        }

        /// <remarks>
        /// 糧趼睫腎嗣腔Location
        /// </remarks>
        private Point PreLocation
        {
            get { return preLocation; }
            set { preLocation = value; }
        }

        /// <remarks>
        /// 偺腎嗣腔遺怀堤Location
        /// </remarks>
        public new Point Location
        {
            get { return base.Location; }
            set
            {
                // Only the first assignment other than (0,0) is recorded as the left-layout
                // origin. Because the property hides Control.Location rather than overriding it,
                // assignments through a Control-typed reference skip this recording.
                if (PreLocation.Equals(Point.Empty))
                {
                    this.PreLocation = value;
                }
                base.Location = value;
            }
        }

        public void LeftLayout()
        {
            // 隅波釗岆攢珩鄯紗敦眻紗釗
            if (!PreLocation.Equals(Point.Empty) && Parent != null)
            {
                this.Location = new Point(PreLocation.X, PreLocation.Y);
                this.RightToLeft = RightToLeft.No;
            } 
        }

        public void RightLayout()
        {
            // 隅波釗岆攢珩鄯紗敦眻紗釗
            if (!PreLocation.Equals(Point.Empty) && Parent != null && Parent.GetType() != typeof(FlowLayoutPanel))
            {
                // The recorded X is mirrored across the parent's width: a parent 800 wide, a
                // recorded X of 20 and a grid 300 wide give X 480. Only a parent of exactly type
                // FlowLayoutPanel is excluded.
                Location = new Point(Parent.Size.Width - PreLocation.X - Width, PreLocation.Y);
                RightToLeft = RightToLeft.Yes;
            }
        }

        /// <remarks>
        /// 渾涴昹苺腔底婓摯
        /// </remarks>
        public void LayoutMySelf()
        {
            // Does nothing when no language features are available or when the mode is neither
            // left nor right.
            LanguageFeatures currentFeatures = null;
            currentFeatures = LanguageConfig.GetCurrentLanguageFeatures();
            if (currentFeatures != null)
            {
                switch (currentFeatures.LayoutMode)
                {
                    case LayoutMode.left:
                        LeftLayout();
                        break;

                    case LayoutMode.right:
                        RightLayout();
                        break;

                    default:
                        break;
                }
            }
        }

        #endregion
        protected override void OnParentChanged(EventArgs e)
        {
            base.OnParentChanged(e);
            LayoutMySelf();
        }

        protected override void OnLocationChanged(EventArgs e)
        {
            // Only the first location change runs a layout pass; the flag is cleared afterwards,
            // so later moves are left alone.
            if (SetLocation)
            {
                LayoutMySelf();
                SetLocation = false;
            }
            base.OnLocationChanged(e);
        }

        protected override void OnSizeChanged(EventArgs e)
        {
            base.OnSizeChanged(e);
            // The right-layout X depends on Width, so a resize recomputes the position.
            LayoutMySelf();
        }
    }
}
