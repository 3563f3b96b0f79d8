/*
 * Builds a one-row balloon for a map object: an 18x18 image and a name label. Clicking either of
 * them, or the panel itself, opens the properties page. The name follows the name source's
 * NameChanged event. Whenever the map view reports a screen size change, a scale update or a
 * finished drawing, the balloon recomputes its position through the overridable
 * CalculateBalloonPosition and assigns it to Position, which raises PositionChanged only for a
 * non-null value that differs from the current one. Every subscription made in Initialize is
 * removed again in ReleaseResources during Dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
  internal partial class SimpleBalloonControl_t : TableLayoutPanel,
    PositionableIntf_t
  {
    /// <summary>
    /// Raised by RaisePositionChanged; subclasses may also raise it on behalf of the object they
    /// track, passing that object as sender.
    /// </summary>
    public virtual event EventHandler PositionChanged;

    /// <summary>
    /// Cached balloon position; null until a subclass or the Position setter assigns it, because
    /// the base constructor never sets it.
    /// </summary>
    protected PositionTag_t mPosition;

    private CachedImageBox_t mImageBox;
    private Label mName;
    private Named_t mNameSource;

    protected virtual void RaisePositionChanged(
      object    aSender,
      EventArgs aArgs
    )
    {
      // Copying the delegate to a local keeps the null check and the call on the same handler list
      // even if a handler unsubscribes in between.
      EventHandler lHandler = PositionChanged;
      if(lHandler != null)
      {
        lHandler(aSender, aArgs);
      }
    }
    
    // Public interfaces
    
    public virtual PositionTag_t Position
    {
      get
      {
        return (mPosition);
      }
      // Null assignments are ignored, and so are equal ones, so recomputing the same position
      // after a redraw fires no event.
      set
      {
        // Only update if the value is different
        if(!Module1.PositionsEqual(value, null) && !Module1.PositionsEqual(mPosition, value))
        {
          mPosition = value;

          RaisePositionChanged(this, EventArgs.Empty);
        }
      }
    }

    /// <summary>
    /// The base version returns the current position, so the map-view handlers assign Position to
    /// itself and raise nothing unless a subclass overrides this method or Position.
    /// </summary>
    protected virtual PositionTag_t CalculateBalloonPosition()
    {
      return (Position);
    }

    /// <summary>
    /// The name source must be non-null, because Initialize reads its Name and subscribes to its
    /// NameChanged event.
    /// </summary>
    public SimpleBalloonControl_t(
      Image   aImage, 
      Named_t aNameSource
    )
    {
      mNameSource = aNameSource;

      // Setup the controls
      Initialize(aImage);
    }
    
    protected void HandlePropertiesClick(
      object aSender,
      EventArgs aArgs 
    )
    {
      // Display the properties page
      Singleton_t<PageManager_t>.Instance.ShowPropertiesPage();
    }

    private void Initialize(Image aImage)
    {
      // Layout is suspended while the children are configured and added, then resumed once at the
      // end.
      SuspendLayout();
      
      //
      // mImageBox
      //
      mImageBox = new CachedImageBox_t();
      ((System.ComponentModel.ISupportInitialize)(mImageBox)).BeginInit();
      mImageBox.Anchor = AnchorStyles.Left;
      mImageBox.Image = aImage;
      mImageBox.Margin = new Padding(0);
      mImageBox.Name = "mImageBox";
      mImageBox.Size = new Size(18, 18);
      mImageBox.SizeMode = PictureBoxSizeMode.StretchImage;
      mImageBox.TabIndex = 0;
      mImageBox.TabStop = false;
      mImageBox.Click += new EventHandler(HandlePropertiesClick);
      ((System.ComponentModel.ISupportInitialize)(mImageBox)).EndInit();
      
      //
      // mName
      //
      mName = new Label();
      mName.Anchor = AnchorStyles.Left;
      mName.AutoSize = true;
      mName.Name = "mName";
      mName.Size = new Size(162, 14);
      mName.TabIndex = 1;
      mName.Text = mNameSource.Name;
      mName.TextAlign = ContentAlignment.MiddleLeft;
      mName.UseMnemonic = false;
      mName.Click += new EventHandler(HandlePropertiesClick);
      mName.MouseEnter += new EventHandler(HandleMouseEnter);
      mName.MouseLeave += new EventHandler(HandleMouseLeave);

      //
      // SimpleBalloonControl_t
      //
      this.AutoSize = true;
      this.AutoSizeMode = AutoSizeMode.GrowAndShrink;
      BorderStyle = BorderStyle.None;
      CellBorderStyle = TableLayoutPanelCellBorderStyle.None;
      ColumnCount = 3;
      ColumnStyles.Add(new ColumnStyle());
      ColumnStyles.Add(new ColumnStyle());
      ColumnStyles.Add(new ColumnStyle());
      this.Cursor = Cursors.Hand;
      RowCount = 1;
      RowStyles.Add(new RowStyle());
      Controls.Add(mImageBox, 0, 0);
      Controls.Add(mName, 1, 0);
      this.Margin = new Padding(0);
      this.Name = "SimpleBalloonControl_t";
      this.Padding = new Padding(0);
      this.TabIndex = 0;
      this.Click += new EventHandler(HandlePropertiesClick);
      this.ResumeLayout(false);
      this.PerformLayout();

      // These four subscriptions are mirrored one for one in ReleaseResources; adding one here
      // needs a matching removal there.
      mNameSource.NameChanged += new EventHandler(HandleNameChanged);
      Module1.GetMapView().Events().ScreenSizeChanged += new ScreenSizeHandler_t(HandleScreenSizeChanged);
      Module1.GetMapView().Events().ScaleUpdated += new ScaleUpdatedHandler_t(HandleScaleUpdated);
      Module1.GetMapView().Events().MapFinishedDrawing += new MapDrawingStateHandler_t(HandleMapFinishedDrawing);
    }

    void HandleNameChanged(object aSender, EventArgs aEvent)
    {
      mName.Text = mNameSource.Name;
    }

    void HandleScreenSizeChanged()
    {
      Position = CalculateBalloonPosition();
    }

    void HandleScaleUpdated()
    {
      Position = CalculateBalloonPosition();
    }

    void HandleMapFinishedDrawing()
    {
      Position = CalculateBalloonPosition();
    }

    void HandleMouseEnter(object aSender, EventArgs aArgs)
    {
      // Hovering underlines the name; leaving resets it to the regular style.
      mName.Font = new Font(mName.Font, FontStyle.Underline);
    }

    void HandleMouseLeave(object aSender, EventArgs aArgs)
    {
      mName.Font = new Font(mName.Font, FontStyle.Regular);
    }

    private void ReleaseResources()
    {
      // Removing with a fresh delegate works because delegates compare equal on target and method.
      mNameSource.NameChanged -= new EventHandler(HandleNameChanged);
      Module1.GetMapView().Events().ScreenSizeChanged -= new ScreenSizeHandler_t(HandleScreenSizeChanged);
      Module1.GetMapView().Events().ScaleUpdated -= new ScaleUpdatedHandler_t(HandleScaleUpdated);
      Module1.GetMapView().Events().MapFinishedDrawing -= new MapDrawingStateHandler_t(HandleMapFinishedDrawing);
    }

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    protected override void Dispose(
       bool disposing
    )
    {
      // If disposing is true, dispose all managed resources.
      if( disposing )
      {
        // The finally block still disposes the panel if an unsubscribe throws; subclasses release
        // their own subscriptions before reaching this one.
        try
        {
          ReleaseResources();
        }
        finally
        {
          // Call the parent
          base.Dispose(disposing);
        }
      }
      else
      {
        base.Dispose(false);
      }
    }
  }//End: SimpleBalloonControl_t

}//End: bc
