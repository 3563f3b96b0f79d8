/*
 * Text box that accepts numeric input only and keeps a decimal Value rounded to DecimalPlaces and
 * within Minimum..Maximum. Key presses are filtered per character, and each key release reparses
 * the text into the value without rewriting it. Validation on leaving either reformats the text or
 * cancels with a range tooltip. Setting Value from code rounds, clamps, rewrites the text and
 * raises ValueChanged, and with AllowEmpty an empty box stands for 0.
 */
using System;
using System.ComponentModel;
using System.Runtime.ExceptionServices;
using System.Windows.Forms;
using System.Globalization;

using TaskUI;

namespace bc
{
  partial class NumericTextBox_t : TextBox
  {
    #region Protected Data
    private decimal mMax;
    private decimal mMin;
    private decimal mValue;
    private int mDecimalPlaces;
    private bool mAllowEmpty;
    /// <summary>
    /// Optional; every warning and hide call is skipped while it is null.
    /// </summary>
    private ToolTip mToolTip;
    #endregion

    #region Events
    public event EventHandler ValueChanged;
    #endregion

    #region Public Functions
    /// <summary>
    /// Has no effect unless empty text is allowed; the value itself becomes 0 only when the text is
    /// next validated.
    /// </summary>
    public void ClearValue()
    {
      if ( mAllowEmpty == false )
      {
        return;
      }

      Text = string.Empty;
    }
    #endregion

    #region Commands
    public ToolTip ToolTip
    {
      get
      {
        return mToolTip;
      }
      set
      {
        mToolTip = value;
      }
    }

    public decimal Minimum
    {
      get
      {
        return mMin;
      }
      set
      {
        mMin = value;
        // Goes through the Value setter, so the value is also rounded and the text and
        // ValueChanged are updated.
        if ( Value < mMin )
        {
          Value = Minimum;
        }
      }
    }

    public decimal Maximum
    {
      get
      {
        return mMax;
      }
      set
      {
        mMax = value;
        if ( Value > mMax )
        {
          Value = mMax;
        }
      }
    }

    public decimal Value
    {
      get
      {
        return mValue;
      }
      set
      {
        // decimal.Round rounds midpoints to even, so with 1 place 2.25 becomes 2.2 and 2.35
        // becomes 2.4. When the rounded value equals the current one nothing happens, not even a
        // text refresh.
        decimal newValue = decimal.Round( value, DecimalPlaces );
        if ( newValue != mValue )
        {
          mValue = newValue;
          // Clamping comes after rounding, so with Maximum 10 and 2 places, an input of 12.345
          // ends at 10.
          if ( mValue < Minimum )
          {
            mValue = Minimum;
          }
          else if ( mValue > Maximum )
          {
            mValue = Maximum;
          }
          UpdateText();
          EventHandler handler = ValueChanged;
          if ( handler != null )
          {
            handler( this, EventArgs.Empty );
          }
        }
      }
    }

    public int DecimalPlaces
    {
      get
      {
        return mDecimalPlaces;
      }
      set
      {
        mDecimalPlaces = value;
        // Negative counts are stored as 0; the current value is not rounded again when this
        // changes.
        if ( value < 0 )
        {
          mDecimalPlaces = 0;
        }
      }
    }



    public bool AllowEmpty
    {
      get
      {
        return mAllowEmpty;
      }
      set
      {
        mAllowEmpty = value;
      }
    }
    #endregion

    #region Events
    protected override void OnKeyDown( KeyEventArgs aArgs )
    {
      base.OnKeyDown( aArgs );
      // Suppressing these keys means no KeyPress follows for them, so the filter below never sees
      // them.
      if ( ( aArgs.KeyCode == Keys.Return ) || ( aArgs.KeyCode == Keys.Escape ) )
      {
        aArgs.SuppressKeyPress = true;
      }
    }

    protected override void OnKeyPress( KeyPressEventArgs aArgs )
    {
      base.OnKeyPress( aArgs );

      // Assume the key is bad until we verify otherwise.
      aArgs.Handled = true;

      bool isDigit = Char.IsDigit( aArgs.KeyChar );
      bool isControl = Char.IsControl( aArgs.KeyChar );

      NumberFormatInfo numInfo = NumberFormatInfo.CurrentInfo;
      string decimalSeparator = numInfo.CurrencyDecimalSeparator;
      string negativeSign = numInfo.NegativeSign;

      bool isDecimal = decimalSeparator.IndexOf( aArgs.KeyChar ) != -1;
      bool hasDecimal = Text.Contains( decimalSeparator );
      bool isNeg = ( ( Minimum < 0 ) && ( negativeSign.IndexOf( aArgs.KeyChar ) != -1 ) );
      // Accepted are digits, control keys such as Backspace, the culture's negative sign only at
      // the start and only when Minimum is below zero, and one decimal separator while the text
      // has none. With Minimum 0, for example, "-" is rejected and shows the warning.
      if ( isDigit == true || isControl == true || ( SelectionStart == 0 && isNeg == true ) || ( isDecimal == true && hasDecimal == false ) )
      {
        aArgs.Handled = false;
      }

      if ( aArgs.Handled == true )
      {
        InvalidInputWarning();
      }
      else if ( mToolTip != null )
      {
        mToolTip.Hide( this );
      }
    }

    protected override void OnKeyUp( KeyEventArgs aArgs )
    {
      // Reparsing on each key release keeps Value current while typing; invalid text just leaves
      // the last good value.
      CustomValidation();
      base.OnKeyUp( aArgs );
    }

    protected override void OnValidating( CancelEventArgs aArgs )
    {
      // Valid text is rewritten in fixed form, so "5" with 2 places becomes "5.00". In a visible,
      // enabled box, invalid text cancels validation so focus stays; a hidden or disabled box lets
      // it pass silently.
      if ( CustomValidation() == true )
      {
        UpdateText();
      }
      else if ( this.Visible && this.Enabled )
      {
        OutOfRangeWarning();
        aArgs.Cancel = true;
      }

      if ( aArgs.Cancel == false && mToolTip != null )
      {
        mToolTip.Hide( this );
      }

      base.OnValidating( aArgs );
    }

    /// <summary>
    /// Reads the typed text into the value without rewriting the text, so typing is not
    /// disturbed; false when it is no number or lies outside Minimum..Maximum. Empty text is the
    /// value 0 when empty is allowed.
    /// </summary>
    bool CustomValidation()
    {
      decimal newValue;
      if ( Text.Length == 0 )
      {
        if ( mAllowEmpty == false )
        {
          return false;
        }
        newValue = 0.0m;
      }
      else if ( decimal.TryParse( Text, NumberStyles.Number, NumberFormatInfo.CurrentInfo, out newValue ) == false )
      {
        return false;
      }
      // Rounded before the range check, so with 2 places and Maximum 1 the text "1.004" gives 1.00
      // and passes.
      newValue = decimal.Round( newValue, DecimalPlaces );
      if ( newValue < Minimum || newValue > Maximum )
      {
        return false;
      }
      if ( newValue != mValue )
      {
        mValue = newValue;
        EventHandler handler = ValueChanged;
        if ( handler != null )
        {
          handler( this, EventArgs.Empty );
        }
      }
      return true;
    }

    void InvalidInputWarning()
    {
      if ( mToolTip != null )
      {
        mToolTip.Show( "Only numbers can be typed here.", this, 0, Height, 3000 );
      }
    }

    void OutOfRangeWarning()
    {
      if ( mToolTip != null )
      {
        string format = string.Format( "F{0}", DecimalPlaces );
        // No duration is given, so unlike the typing warning it is not timed; it is hidden once a
        // later key or validation passes.
        mToolTip.Show( string.Format( "Enter a number from {0} to {1}.", Minimum.ToString( format ), Maximum.ToString( format ) ), this, 0, Height );
      }
    }

    void UpdateText()
    {
      // With AllowEmpty set, 0 is shown as an empty box, so 0 and empty read back the same.
      if ( mAllowEmpty == true && mValue == 0.0m )
      {
        Text = string.Empty;
      }
      else
      {
        Text = mValue.ToString( string.Format( "F{0}", DecimalPlaces ) );
      }
    }
    #endregion

    #region Destructors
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
