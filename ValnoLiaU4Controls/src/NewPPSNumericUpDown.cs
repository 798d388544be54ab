/*
 * A NumericUpDown that cuts typed text whose integer part has more digits than Maximum, rounds
 * whole-number values when focus leaves, and places itself for left or right layouts. The first
 * position set through its Location property becomes a reference point. LayoutMySelf then restores
 * that point or mirrors it against the parent's width. Layout runs when the parent or size
 * changes, and on a location change only while SetLocation is true.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using ValnoLia;

namespace ValnoLia.U4.Controls
{
   public class NewPPSNumericUpDown:NumericUpDown,IControlLayout
    {
       private string m_helpkey;
       /// <summary>
       /// Reference position for layout; Point.Empty counts as none recorded, so a control first
       /// placed at the origin still accepts a new reference.
       /// </summary>
       private Point preLocation = Point.Empty;
       private bool setLocation = true;
       public NewPPSNumericUpDown()
       {
           // Removing before adding keeps each handler attached once.
           this.Leave -= new EventHandler(NewPPSNumericUpDown_Leave);
           this.Leave += new EventHandler(NewPPSNumericUpDown_Leave);   
           TextChanged -= new EventHandler(NewPPSNumericUpDown_TextChanged);
           TextChanged += new EventHandler(NewPPSNumericUpDown_TextChanged);
       }

       void NewPPSNumericUpDown_TextChanged(object sender, EventArgs e)
       {
           int iIntCount;
           int iMaxIntCount;
           int iCurrentIndex;
           int iCurrentLength;
           decimal dcInputNumber;
           decimal dcMaxNumber = Maximum;

           // Digit count of Maximum's integer part: the index of its decimal point, or the whole
           // string length without one. Maximum 999 gives 3 and 12.5 gives 2.
           iIntCount = dcMaxNumber.ToString().IndexOf('.');
           iMaxIntCount = iIntCount > -1 ? iIntCount : Maximum.ToString().Length;

           iCurrentIndex = Text.IndexOf('.');
           // A leading minus sign is not counted as a digit, but it is kept when the text is cut.
           int iSign = Text.StartsWith("-") ? 1 : 0;
           iCurrentLength = (iCurrentIndex > -1 ? iCurrentIndex : Text.Length) - iSign;
           if (!string.IsNullOrEmpty(Text))
           {
               // Text that does not parse, such as a lone minus sign, is left as typed.
               if (!IsNumber(Text, out dcInputNumber))
                   return;
               if (iCurrentLength > iMaxIntCount)
               {
                   // With Maximum 999, typing 1234 leaves 123, and the caret goes to the end.
                   Text = Text.Substring(0, iMaxIntCount + iSign);
                   Select(iMaxIntCount + iSign, 0);
               }
               else if (dcInputNumber > Maximum)
               {
                   // Same digit count but above Maximum drops the last allowed digit: with Maximum
                   // 500, typing 600 leaves 60.
                   Text = Text.Substring(0, iMaxIntCount - 1);
                   Select(iMaxIntCount, 0);
               }
           }
       }
       /// <summary>
       /// Any conversion exception yields false with decNumber left at -1.
       /// </summary>
       private bool IsNumber(string strNumber, out decimal decNumber)
       {
           decNumber = -1;
           try
           {
               decNumber = Convert.ToDecimal(strNumber);
               return true;
           }
           catch 
           {
               return false;
           }
       }

       private void NewPPSNumericUpDown_Leave(object sender, EventArgs e)
       {
           if (this.Text.Equals(string.Empty))
           {
               return;
           }
           // With no decimal places and decimal display, a fractional Value is rounded half away
           // from zero, so 2.5 becomes 3.
           if (!Hexadecimal && DecimalPlaces == 0)
           {
               this.Value = decimal.Round(this.Value, DecimalPlaces, MidpointRounding.AwayFromZero);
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
               // Only this hiding member records the reference, so assignments made through a
               // Control reference skip it.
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
               // Mirrors the left offset from the parent's right edge: parent width 400, reference
               // X 20 and width 100 give X 280.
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

       /// <summary>
       /// Sets the reference directly, bypassing the first-assignment rule; passing the origin
       /// marks it unrecorded again.
       /// </summary>
       public void ChangePreLocation(Point pt)
       {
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
           // The flag is cleared only after LayoutMySelf returns, so later moves do not lay out
           // until SetLocation is set true again.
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
           // Width is part of the right-side formula, so a resize moves the control.
           LayoutMySelf();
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
