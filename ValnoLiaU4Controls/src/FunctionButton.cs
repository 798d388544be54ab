/*
 * Image button sized 138 by 46 for use in a FunctionBar. Level is what the bar compares to keep
 * one Active button per level. A hand cursor and base mouse-down handling apply only to childless
 * buttons in Normal status. The cursor is set at construction and whenever HasChild changes.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using RenleVik;

namespace ValnoLia.U4.Controls {
  [DefaultEvent( "ButtonStatusChanged" )]
  public class FunctionButton : ImageButton, ILocalization {

    private bool hasChild = false;

    private int level = 0;

    public FunctionButton()
      : base() {
      this.Width = 138;
      this.Height = 46;
      this.Cursor = (this.hasChild || this.ButtonStatus != ButtonStatus.Normal) ? Cursors.Arrow : Cursors.Hand;
    }

    [DefaultValue( false )]
    public bool HasChild {
      get { return this.hasChild; }
      set {
        if ( this.hasChild != value ) {
          this.hasChild = value;
          this.Cursor = ( this.hasChild || this.ButtonStatus != ButtonStatus.Normal ) ? Cursors.Arrow : Cursors.Hand;
        }
      }
    }


    [DefaultValue( 0 )]
    public int Level {
      get { return this.level; }
      set {
        this.level = value;
      }
    }

    protected override void OnMouseDown( MouseEventArgs mevent ) {
      // Buttons with children, or not in Normal status, skip the base mouse-down handling
      // entirely.
      if ( !this.HasChild && this.ButtonStatus == ButtonStatus.Normal ) {
        base.OnMouseDown( mevent );
      }
    }

    protected override void OnTextChanged( EventArgs e ) {
      if ( this.LanguageKey != null ) {
        // When a LanguageKey is set, each text change reloads the localized text for that key
        // before TextChanged is raised.
        FillLanguage( LanguageManager.Instance[LanguageKey] );
      }
      base.OnTextChanged( e );
    }
  }
  /// <summary>
  /// Carries the button whose status is about to change. Cancel starts as that button's own cancel
  /// flag.
  /// </summary>
  public class FunctionButtonChangingEventArgs : CancelEventArgs {
    public FunctionButtonChangingEventArgs( FunctionButton changingButton, bool cancel )
      : base( cancel ) {
      this.changingButton = changingButton;
    }
    private FunctionButton changingButton = null;

    public FunctionButton ChangingButton {
      get { return changingButton; }
    }
  }
}
