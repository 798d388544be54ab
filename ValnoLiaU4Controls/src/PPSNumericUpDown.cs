/*
 * A NumericUpDown that refills or rounds its value when focus leaves, grays its text when
 * disabled, and places itself for left or right layouts. Layout follows the reference-point scheme
 * of NewPPSNumericUpDown: the first position set through Location is remembered, and LayoutMySelf
 * restores or mirrors it when the parent, size or first location changes.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using ValnoLia;

namespace ValnoLia.U4.Controls
{
   public class PPSNumericUpDown:NumericUpDown,IControlLayout
    {
       private string m_helpkey;
       private Point preLocation = Point.Empty;
       /// <summary>
       /// Cleared after the first layout that a location change triggers.
       /// </summary>
       private bool setLocation = true;
       public PPSNumericUpDown()
       {
           // Removing first keeps the handler attached once.
           this.Leave -= new EventHandler(PPSNumericUpDown_Leave);
           this.Leave += new EventHandler(PPSNumericUpDown_Leave);
       }

       private void PPSNumericUpDown_Leave(object sender, EventArgs e)
       {
           if (this.Text.Equals(string.Empty))
           {
               // An emptied box is refilled from Value instead of left blank; in hexadecimal mode
               // Value is cast to int and written in uppercase hex, so 255 shows as FF.
               if (Hexadecimal)
                   this.Text = ((int)this.Value).ToString("X");
               else
                   this.Text = this.Value.ToString();
           }
           else
           {
               if (!Hexadecimal && DecimalPlaces == 0)
               {
                   // Whole-number decimal mode rounds half away from zero, so 2.5 becomes 3 and
                   // -2.5 becomes -3.
                   this.Value = decimal.Round(this.Value, DecimalPlaces, MidpointRounding.AwayFromZero);
               }
           }
       }
       #region IControlLayout 成员
       /// <summary>
       /// 指示是否需要设置控件位置
       /// </summary>
       public bool SetLocation
       {
           get { return setLocation; }
           set { setLocation = value; }
       }
       /// <summary>
       /// 读写面板原始位置坐标
       /// </summary>
       private Point PreLocation
       {
           get { return preLocation; }
           set { preLocation = value; }
       }
       /// <summary>
       /// 读写控件坐标（当为空时，初始化为控件坐标，其他情况应该初始化为原始坐标）
       /// </summary>
       public new Point Location
       {
           get { return base.Location; }
           set
           {
               // The first assignment through this hiding member is recorded, as is any assignment
               // while the reference is still the origin.
               if (PreLocation.Equals(Point.Empty))
               {
                   PreLocation = value;
               }
               base.Location = value;
           }
       }

       /// <summary>
       /// 更改面板到主窗体的左侧
       /// </summary>
       public void LeftLayout()
       {
           if (!PreLocation.Equals(Point.Empty) && this.Parent != null)
           {
               this.Location = new Point(PreLocation.X, PreLocation.Y);
               RightToLeft = RightToLeft.No;
           }
       }
       /// <summary>
       /// 更改面板到主窗体的右侧
       /// </summary>
       public void RightLayout()
       {
           if (!PreLocation.Equals(Point.Empty) && this.Parent != null)
           {
               // X is mirrored: parent width 400, reference X 20 and width 100 give 280.
               this.Location = new Point(this.Parent.Size.Width - PreLocation.X - this.Width, PreLocation.Y);
               RightToLeft = RightToLeft.Yes;
           }
       }

       /// <summary>
       /// 根据CurrentLanguageFeatures内的信息调整面板位置
       /// </summary>
       public void LayoutMySelf()
       {
           RenleVik.LanguageFeatures features = null;
           features = RenleVik.LanguageConfig.GetCurrentLanguageFeatures();
           if (features != null)
           {
               switch (features.LayoutMode)
               {
                   case RenleVik.LayoutMode.LayoutMode_Left:
                       LeftLayout();
                       break;
                   case RenleVik.LayoutMode.LayoutMode_Right:
                       RightLayout();
                       break;
                   default:
                       break;
               }
           }
       }

       public void ChangePreLocation(Point pt)
       {
           // Sets the reference directly, skipping the first-assignment rule in Location.
           preLocation.X = pt.X;
           preLocation.Y = pt.Y;
       }
       #endregion


       protected override void OnParentChanged(EventArgs e)
       {
           base.OnParentChanged(e);
           LayoutMySelf();
       }

       protected override void OnLocationChanged(EventArgs e)
       {
           // Lays out on the first location change only, then clears the flag.
           if (SetLocation)
           {
               this.LayoutMySelf();
               SetLocation = false;
           }
           base.OnLocationChanged(e);
       }

       protected override void OnSizeChanged(EventArgs e)
       {
           base.OnSizeChanged(e);
           // Resizing changes the mirrored X, so layout runs again.
           LayoutMySelf();
       }

       protected override void OnEnabledChanged(EventArgs e)
       {
           // Disabled text is dark gray and enabled text black, set before the base raises
           // EnabledChanged.
           if (!this.Enabled)
           {
               this.ForeColor = Color.DarkGray;
           }
           else
           {
               this.ForeColor = Color.Black;
           }
           base.OnEnabledChanged(e);
       }

       #region 属性
       [Category("Localization Key")]
       [Description("HelpKey")]
       [DefaultValue("")]
       public string HelpKey
       {
           get { return m_helpkey; }
           set { m_helpkey = value; }
       }
       #endregion
    }
}
