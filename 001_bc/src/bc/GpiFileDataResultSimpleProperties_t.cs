/*
 * A balloon control showing a point's title, an optional image and HTML text, with a row of action
 * buttons below. The owner fills it through the constructor and DisplayHtml and wraps button
 * changes in SuspendButtonLayout and ResumeButtonLayout. Once loaded HTML has been fitted, the
 * owner may hear DocumentComplete.
 */
namespace bc {
    using System;

  internal partial class GpiFileDataResultSimpleProperties_t : System.Windows.Forms.UserControl, PositionableIntf_t {
    private PositionTag_t mPosition;

    public GpiFileDataResultSimpleProperties_t(String aName, PositionTag_t aPosition, NativeInterop.ImageHandle aImage) {
      mPosition = aPosition;

      Boolean DisposeForm = true;
      try {
        InitializeComponent();

        mTitle.Text = aName;
        Boolean hasImage = false;

        // The picture box is shown only when the handle holds an image, which is taken through the
        // handle's Release call.
        if (aImage.Get() != null) {
          mImage.Image = (System.Drawing.Image)aImage.Release();
          hasImage = true;
        }
        mImage.Visible = hasImage;

        DisposeForm = false;
      }
      finally {
        if (DisposeForm) {
          base.Dispose(true);
        }
      }
    }

    /// <summary>
    /// Suspends the buttons, the table and the control itself, so a batch of button changes lays
    /// out once. Call ResumeButtonLayout afterwards.
    /// </summary>
    public void SuspendButtonLayout() {
      mActionButtons.SuspendLayout();
      mTableLayout.SuspendLayout();
      SuspendLayout();
    }

    public void ResumeButtonLayout() {
      mActionButtons.ResumeLayout();
      mTableLayout.ResumeLayout();
      ResumeLayout();
    }

    public virtual PositionTag_t Position {
      get {
        return mPosition;
      }
      set {
        mPosition = value;
      }
    }

    public BalloonPropertyActions_t ActionButtons {
      get {
        return mActionButtons;
      }
    }

    public String DisplayHtml {
      get {
        return mBrowser.DocumentText;
      }
      set {
        // An empty string hides the browser. Any other value, null included, shows it.
        if (value == String.Empty)
          mBrowser.Visible = false;
        else
          mBrowser.Visible = true;

        mBrowser.DocumentText = value;
      }
    }

    public virtual event EventHandler PositionChanged;

    protected virtual void raise_PositionChanged(object value0, EventArgs value1) {
      EventHandler handler = this.PositionChanged;
      if (handler != null) {
        handler(value0, value1);
      }
    }

    public event EventHandler DocumentComplete;

    protected void raise_DocumentComplete(object value0, EventArgs value1) {
      EventHandler handler = this.DocumentComplete;
      if (handler != null) {
        handler(value0, value1);
      }
    }

    private void HandlePositionChanged(object aSender, EventArgs aArgs) {
      raise_PositionChanged(aSender, aArgs);
    }
    private void HandleDocumentCompleted(object aSender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs aArgs)
    {
      // Each fudge value is how far the body's scroll size exceeds the browser, or zero when it
      // fits. For example, a 200x100 browser with a 200x160 body gives fudgeVert 60 and fudgeHorz
      // 0. Since 200 <= 315 and 160 <= 275, the control, the browser's parent and the browser each
      // grow 60 pixels taller.
      int fudgeVert = 0;
      int fudgeHorz = 0;
      if (mBrowser.Document.Body.ScrollRectangle.Height > mBrowser.Height)
        fudgeVert = mBrowser.Document.Body.ScrollRectangle.Height - mBrowser.Height;
      if (mBrowser.Document.Body.ScrollRectangle.Width > mBrowser.Width)
        fudgeHorz = mBrowser.Document.Body.ScrollRectangle.Width - mBrowser.Width;

      bool scrollbar_is_enabled_prior = mBrowser.ScrollBarsEnabled;
      if ((mBrowser.Width + fudgeHorz) <= 315 && (mBrowser.Height + fudgeVert) <= 275) {
        Height = Height + fudgeVert;
        mBrowser.Parent.Height = (mBrowser.Parent.Height + fudgeVert);
        mBrowser.Height = (mBrowser.Height + fudgeVert);

        Width = (this.Width + fudgeHorz);
        mBrowser.Parent.Width = (mBrowser.Parent.Width + fudgeHorz);
        mBrowser.Width = (mBrowser.Width + fudgeHorz);
      }
      else {
        // Content that would exceed 315x275 is not grown further; it gets a fixed 325x275
        // scrolling browser that fills its parent.
        mBrowser.ScrollBarsEnabled = true;
        mBrowser.Width = 325;
        mBrowser.Parent.Width = 325;
        mBrowser.Height = 275;
        mBrowser.Parent.Height = 275;
        mBrowser.Dock = System.Windows.Forms.DockStyle.Fill;
      }
      // The event fires only when scrolling was not just switched on. Scroll bars start off in the
      // designer, so the first oversized document raises nothing here.
      if (scrollbar_is_enabled_prior == mBrowser.ScrollBarsEnabled) {
        raise_DocumentComplete(this, EventArgs.Empty);
      }
    
    }
  }
}
