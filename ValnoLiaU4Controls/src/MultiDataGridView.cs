/*
 * Shows a source grid and a selection grid side by side with two arrow buttons between them, each
 * grid bound to its own DataTable. When the control is resized, its size is clamped to a minimum,
 * the grid widths are split by DgvWidthRatio and the buttons are centred vertically around
 * ButtonInterval. The header-text setters only relabel columns once a grid is bound, so the data
 * tables should be set first. The move-out button is enabled when the selection grid's current row
 * holds a non-empty value in the column named by RelativePropertyName.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Data;

namespace ValnoLia.U4.Controls
{
    public partial class MultiDataGridView : UserControl
    {
        /// <summary>
        /// The tables the two grids are bound to; SrcDt and SelDt assign them together with the
        /// grids' DataSource.
        /// </summary>
        DataTable srcDt;
        DataTable selDt;

        string[] srcHeadTexts;
        string[] selHeadTexts;

        #region Defined Properties
        /// <summary>
        /// Minimum control size enforced on resize; the width stays 175, while the height is
        /// recomputed by ButtonInterval (33*2 + 25 + 20 = 111 with the designer's button height and
        /// the default interval).
        /// </summary>
        private Size minsize = new Size(175, 111);
        
        [DefaultValue(1.0f)]
        [System.ComponentModel.Category("CustomProperties")]
        [Description("The ratio of srcDgv width to selDgv width(between 0.1 and 10.0)")]
        public float DgvWidthRatio
        {
            get
            {
                return gdvWidthRatio;
            }
            set
            {
                // Out-of-range values are clamped rather than rejected, e.g. 0.05 becomes 0.1 and
                // 12 becomes 10.
                if (value < 0.1)
                {
                    value = 0.1f;
                }
                if (value > 10)
                {
                    value = 10f;
                }
                gdvWidthRatio = value;
                RelocateDataGridViews();
            }
        }

        float gdvWidthRatio = 1.0f;

        [System.ComponentModel.Category("CustomProperties")]
        [DefaultValue(25)]
        [Description("The interval pixel between two buttons.(between 0 and 100)")]
        public int ButtonInterval
        {
            get
            {
                return this.buttonInterval;
            }
            set
            {
                // Clamped to 0..100, after which the buttons are repositioned and the minimum
                // height is raised or lowered to fit both buttons and the gap.
                if (value < 0)
                {
                    value = 0;
                }
                if (value > 100)
                {
                    value = 100;
                }
                buttonInterval = value;
                RelocateButtons();
                minsize.Height = btnMoveIn.Height * 2 + buttonInterval + 20;
                if (this.Height < minsize.Height)
                {
                  this.Height = minsize.Height;
                }
            }
        }

        int buttonInterval = 25;

        [System.ComponentModel.Category("CustomProperties")]
        [Description("The selection operation mode, the value 0 indicates adding one new row to selDgv when moving in,the value 1 indicate adding contents to current row of selDgv")]
        [DefaultValue(1)]
        public int SelectMode
        {
            get 
            {
                return selectMode;
            }
            set
            {
                // Any value other than 0 or 1 is ignored and the previous mode is kept.
                if (value != 0 && value != 1)
                {
                    return;
                }
                selectMode = value;
            }
        }
        int selectMode = 1; 
        #endregion

        #region Related Properties to output 
        /// <summary>
        /// The data source for srcDgv.
        /// </summary>
        public DataTable SrcDt
        {
            get
            {
                return srcDt;
            }
            set
            {
                srcDt = value;
                srcDgv.DataSource = srcDt;
            }
        }


        public DataTable SelDt
        {
            get
            {
                return selDt;
            }
            set
            {
                selDt = value;
                selDgv.DataSource = selDt;
                // Only ever enables the move-out button; Convert.ToString turns a null or DBNull
                // cell into an empty string, which leaves the button as it was.
                if (!string.IsNullOrEmpty(relativePropertyName) && selDgv.Columns.Contains(relativePropertyName) && selDgv.CurrentRow != null)
                {
                    if (!string.IsNullOrEmpty(Convert.ToString(selDgv.CurrentRow.Cells[relativePropertyName].Value)))
                    {
                        btnMoveOut.Enabled = true;
                    }
                }
            }
        }

        public string[] SrcHeadTexts
        {
            get
            {
                return srcHeadTexts;
            }
            set
            {
                srcHeadTexts = value;
                if (srcDgv.DataSource != null && srcDt != null)
                {
                    // Headers are assigned by position, and only when the array length equals the
                    // column count; otherwise the array is stored but no header changes.
                    if (srcDgv.ColumnCount == srcHeadTexts.Length)
                    {
                        for (int i = 0; i < srcDgv.ColumnCount; i++)
                        {
                            srcDgv.Columns[i].HeaderText = srcHeadTexts[i];
                        }
                    }
                }
            }
        }

        public string[] SelHeadTexts
        {
            get
            {
                return selHeadTexts;
            }
            set
            {
                selHeadTexts = value;
                if (selDgv.DataSource != null && selDt != null)
                {
                    // Same positional rule as SrcHeadTexts: a length mismatch leaves the headers
                    // untouched.
                    if (selDgv.ColumnCount == selHeadTexts.Length)
                    {
                        for (int i = 0; i < selDgv.ColumnCount; i++)
                        {
                            selDgv.Columns[i].HeaderText = selHeadTexts[i];
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The default related specified property's name of selDgv.
        /// Buttons' enabled will be controlled by thoroughly analyzing this property's value.
        /// </summary>
        string relativePropertyName="";

        public string RelativePropertyName
        {
            get
            {
                return relativePropertyName;
            }
            set
            {
                relativePropertyName = value;
                if (!string.IsNullOrEmpty(relativePropertyName) && selDgv != null && selDgv.Columns.Contains(relativePropertyName) && selDgv.CurrentRow != null)
                {
                    if (!string.IsNullOrEmpty(selDgv.CurrentRow.Cells[relativePropertyName].Value.ToString()))
                    {
                        btnMoveOut.Enabled = true;
                    }
                }
            }
        } 
        #endregion


        public MultiDataGridView()
        {
            InitializeComponent();
            // Removing before adding keeps each handler subscribed at most once.
            this.SizeChanged -= MultiDataGridView_SizeChanged;
            this.SizeChanged += MultiDataGridView_SizeChanged;
            selDgv.CurrentCellChanged -= selDgv_CurrentCellChanged;
            selDgv.CurrentCellChanged += selDgv_CurrentCellChanged;
        }

        private void MultiDataGridView_SizeChanged(object sender, EventArgs e)
        {
            // Clamping here raises SizeChanged again, and the relayout then runs at the clamped
            // size.
            if (this.Width < minsize.Width)
            {
                this.Width = minsize.Width;
            }
            if (this.Height < minsize.Height)
            {
                this.Height = minsize.Height;
            }
            RelocateDataGridViews();
            RelocateButtons();
        }

        private void RelocateDataGridViews()
        {
            // The space left after the 5-pixel padding on each side, one button width and 20
            // pixels on each side of the buttons is split by the ratio. With width 597, a 64-pixel
            // button and ratio 1: 483 remains, each grid gets (int)241.5 = 241, and with srcDgv at
            // x=5 the buttons land at 246 + 20 = 266.
            int dgvwidth = this.Width - 10 - this.btnMoveIn.Width - 40;
            srcDgv.Width = (int)(dgvwidth * gdvWidthRatio / (gdvWidthRatio + 1));
            selDgv.Width = (int)(dgvwidth / (gdvWidthRatio + 1));
            btnMoveIn.Left = srcDgv.Right + 20;
            btnMoveOut.Left = btnMoveIn.Left;
        }

        private void RelocateButtons()
        {
            // Centres the pair of buttons and the gap on the control's midline: with height 208,
            // interval 25 and 33-pixel buttons, btnMoveIn.Top = 183/2 - 33 = 58 and btnMoveOut.Top
            // = 91 + 25 = 116.
            btnMoveIn.Top = (this.Height - buttonInterval) / 2 - btnMoveIn.Height;
            btnMoveOut.Top = btnMoveIn.Bottom + buttonInterval;
        }

        private void btnMoveIn_Click(object sender, EventArgs e)
        {
            // Only mode 0 acts here; in mode 1 the click does nothing in this method.
            if (selectMode == 0)
            {
                selDt.NewRow();
            }
        }

        private void btnMoveOut_Click(object sender, EventArgs e)
        {

        }

        private void selDgv_CurrentCellChanged(object sender, EventArgs e)
        {
        }
    }
}
