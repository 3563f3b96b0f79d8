using System;
using System.Windows.Forms;

namespace bc
{
  /// <summary>
  /// TableLayoutPanel control that implements doublebuffering.
  /// </summary>
  class DoubleBufferedTableLayout_t : TableLayoutPanel
  {
    /// <summary>
    /// Enables doublebuffering.
    /// </summary>
    public DoubleBufferedTableLayout_t()
    {
      // The flag stays false if setting DoubleBuffered throws, so the finally block can tell a
      // failed construction from a successful one.
      bool lInitialized = false;
      try
      {
        this.DoubleBuffered = true;
        lInitialized = true;
      }
      finally
      {
          // release the control if construction failed
          if (!lInitialized)
              base.Dispose(true);
      }
      
      return;
    }
      /// <summary>
      /// Lets the application expand the double buffer context to fit the new size.
      /// </summary>
      /// <param name="aArgs"></param>
      protected override void OnSizeChanged( EventArgs aArgs )
      {
          // The application's buffer context is widened before the base class lays out and
          // repaints at the new size.
          Module1.GetApplication().ExpandDoubleBufferContextMaximumSize( this );
          
          // give to the base class
          base.OnSizeChanged( aArgs );
          
          return;
      }
  } // class DoubleBufferedTableLayout_t

} // namespace bc
