using System;
using System.Windows.Forms;
using System.Runtime.InteropServices;
using System.Runtime.ExceptionServices;

namespace bc
{
  //-----------------------------------------------------------------------------
  //! Button to be displayed in the Minimized Form Tray.  When pressed, the 
  // minimized form is restored.
  public class MinimizedFormTrayButton_t : Button
  {
    //-----------------------------------------------------------------------------
    //! CTOR
    public MinimizedFormTrayButton_t(Form aForm, String aMinimizeMessage)
    {
	    // The form and message are fixed at construction; the tray finds a button by comparing
	    // Form references.
	    mForm = aForm;
	    mMinimizeMessage = aMinimizeMessage;
    }

    #region Fields

    //! Required designer variable.
    private System.ComponentModel.Container components = null;

    //-----------------------------------------------------------------------------
    //! Stores the form that is associated with the button in the tray so the
    //! form can be restored when the user presses the button.
    private Form mForm;

    /// <summary>
    /// Text shown in a balloon when the tray displays a message for this form.
    /// </summary>
    private String mMinimizeMessage;

    #endregion

    #region Accessors

    public Form Form 
    {
        get
        {
          return mForm;
        }
    }

    public String MinimizeMessage
    {
        get 
        {
          return mMinimizeMessage;
        }
    }

    #endregion

    #region Windows Form Designer generated code

    //-----------------------------------------------------------------------------
    [HandleProcessCorruptedStateExceptions]
    protected override void Dispose(
        [MarshalAs(UnmanagedType.U1)] 
        bool aDisposing)
    {
      // Designer components are released only on an explicit dispose; the base always runs, even
      // if that throws.
      if (aDisposing)
      {
        try
        {
          if (components != null)
            components.Dispose();
        }
        finally
        {
          base.Dispose (aDisposing);
        }
      } 
      else
      {
        base.Dispose (aDisposing);
      }
    }

    #endregion
  }
}
