/*
 * Hosts FunctionButton children and re-raises each button's pre-change event as a cancellable
 * BeforeButtonStatusChanged event. When a button turns Active, the bar records it and returns
 * another Active button of the same Level to Normal. It also remembers its first dock style and
 * swaps Left and Right docking when the current language uses a mirrored layout.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

using RenleVik;


namespace ValnoLia.U4.Controls {
  [Designer( "System.Windows.Forms.Design.ParentControlDesigner, System.Design", typeof( System.ComponentModel.Design.IDesigner ) )]
  public class FunctionBar : global::System.Windows.Forms.Control, ILocalizationLayOut {
    
    public FunctionBar() {
      base.SetStyle( ControlStyles.OptimizedDoubleBuffer | ControlStyles.SupportsTransparentBackColor, true );
      this.DoubleBuffered = true;
      this.BackColor = Color.Black;
      this.Width = 152;

    }
    /// <summary>
    /// Set only in the status-changed handler, so it holds the last child that became Active while
    /// attached to this bar.
    /// </summary>
    private FunctionButton activedButton = null;
    /// <summary>
    /// 活动按钮
    /// </summary>
    [Browsable( false )]
    public FunctionButton ActivedButton {
      get {
        return this.activedButton;
      }
    }
    private FunctionButton changingButton = null;

    public FunctionButton ChangingButton {
      get { return changingButton; }
    }

    protected override void OnClick( EventArgs e ) {
      if ( !this.Focused ) {
        this.Focus();
      }
      base.OnClick( e );
    }

    protected override void OnControlAdded( ControlEventArgs e ) {
      FunctionButton fb = e.Control as FunctionButton;
      if ( fb == null ) {
        // Any control that is not a FunctionButton throws here, before base.OnControlAdded raises
        // ControlAdded.
        throw new ArgumentException( "The added control must be the FunctionButton" );
      }
      base.OnControlAdded( e );
      // Removing each handler before adding it keeps it attached once, even if the same button is
      // added again.
      fb.BeforeButtonStatusChanged -= FunctionBar_BeforeButtonStatusChanged;
      fb.BeforeButtonStatusChanged += FunctionBar_BeforeButtonStatusChanged;
      fb.ButtonStatusChanged -= FunctionBar_ButtonStatusChanged;
      fb.ButtonStatusChanged += FunctionBar_ButtonStatusChanged;
    }
    private void FunctionBar_BeforeButtonStatusChanged( object sender, CancelEventArgs e ) {
      // Wraps the button's current Cancel flag together with the sender, so bar subscribers can
      // see which button is changing. Whatever they set is copied back into the button's args,
      // which lets them veto the change.
      FunctionButtonChangingEventArgs args = new FunctionButtonChangingEventArgs( (FunctionButton)sender, e.Cancel );
      OnBeforeButtonStatusChanged( args );
      e.Cancel = args.Cancel;
    }
    private void FunctionBar_ButtonStatusChanged( object sender, EventArgs e ) {
      FunctionButton button = sender as FunctionButton;
      // Only transitions to Active are handled. The break resets at most one other button. For
      // example, if A and B are both Level 0 and A is Active, activating B sets A to Normal, while
      // an Active Level 1 button stays as it is.
      if ( button.ButtonStatus == ButtonStatus.Active ) {
        this.activedButton = button;
        // The foreach casts every child to FunctionButton, which works because OnControlAdded
        // rejects all other controls.
        foreach ( FunctionButton fb in this.Controls ) {
          if ( fb != button && fb.ButtonStatus == ButtonStatus.Active && fb.Level == button.Level ) {
            fb.ButtonStatus = ButtonStatus.Normal;
            break;
          }
        }
      }
    }
    protected override void OnControlRemoved( ControlEventArgs e ) {
      base.OnControlRemoved( e );
      FunctionButton fb = e.Control as FunctionButton;
      fb.ButtonStatusChanged -= FunctionBar_ButtonStatusChanged;
      fb.BeforeButtonStatusChanged -= FunctionBar_BeforeButtonStatusChanged;
    }

    public event EventHandler<FunctionButtonChangingEventArgs> BeforeButtonStatusChanged;

    protected virtual void OnBeforeButtonStatusChanged( FunctionButtonChangingEventArgs e ) {
      if ( BeforeButtonStatusChanged != null ) {
        BeforeButtonStatusChanged( this, e );
      }
    }




    private DockStyle m_defaultDockStyle = DockStyle.None;
    protected DockStyle DefaultDockStyle {
      get { return m_defaultDockStyle; }
      set { m_defaultDockStyle = value; }
    }
    protected override void OnDockChanged( EventArgs e ) {
      // The first Dock value seen becomes the default while it is still None. Later changes made
      // by LocalizationLayOut then do not overwrite it.
      if ( this.DefaultDockStyle == DockStyle.None ) {
        this.DefaultDockStyle = this.Dock;
      }
      LocalizationLayOut();
    }

    /// <summary>
    /// With no language features, nothing changes. In a mirrored layout a Left default docks Right
    /// and a Right default docks Left, while other defaults leave Dock as it is. A non-mirrored
    /// layout restores the recorded default.
    /// </summary>
    public virtual void LocalizationLayOut() {
      LanguageFeatures lf = LanguageConfig.GetCurrentLanguageFeatures();
      if ( lf == null )
        return;
      if ( lf.LayoutMode == LayoutMode.Mirored ) {
        if ( this.DefaultDockStyle == DockStyle.Left ) {
          this.Dock = DockStyle.Right;
        }
        if ( this.DefaultDockStyle == DockStyle.Right ) {
          this.Dock = DockStyle.Left;
        }
      }
      else {
        this.Dock = this.DefaultDockStyle;
      }
    }
  }
}
