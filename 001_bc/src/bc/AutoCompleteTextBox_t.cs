/*
 * TextBox whose suggestions come from an AutoCompleteController_t, which attaches itself to the
 * box when assigned.
 */
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using TaskUI;

namespace bc
{
  class AutoCompleteTextBox_t : TextBox
  {
    #region Protected Data
    private AutoCompleteController_t mAutoComplete;
    #endregion

    #region Public Functions
    #endregion

    #region Commands
    public AutoCompleteController_t CustomAutoComplete
    {
      set
      {
        // A null value cannot be assigned, because Attach is called on it.
        mAutoComplete = value;
        value.Attach( this );
      }
      get
      {
        return mAutoComplete;
      }
    }
    #endregion

    #region Constructors
    public AutoCompleteTextBox_t()
      : base()
    {
      mAutoComplete = null;
    }
    #endregion

    #region Destructors
    /// <summary>
    /// Both paths pass the flag on to TextBox; this class holds nothing of its own to release.
    /// </summary>
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose( bool aDisposing )
    {
      if ( aDisposing )
      {
        try
        {
        }
        finally
        {
          base.Dispose( true );
        }
      }
      else
      {
        base.Dispose( false );
      }
    }
    #endregion
  }
}
