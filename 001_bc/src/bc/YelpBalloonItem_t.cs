/*
 * A balloon control that shows a title, a block of HTML and a row of action buttons, stacked in a
 * table layout. The HTML can come from a constructor or from DisplayHtml. Links clicked in it are
 * never followed inside the browser but are handed to Module1.OpenUrl. When a document finishes
 * loading, the control grows to fit the page and then raises DocumentComplete, so a listener sees
 * the final size. Dispose unhooks both browser handlers before the base disposes the child
 * controls.
 */
using bc;

namespace bc {
    internal partial class YelpBalloonItem_t : System.Windows.Forms.UserControl {
        // Fields
        private System.EventHandler DocumentComplete__EventHandler;
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel mYelpTableLayout;
        private System.Windows.Forms.WebBrowser mYelpHtmlDisplay;
        private BalloonPropertyActions_t mActionButtons;
        private System.Windows.Forms.Label mTitleLabel;
        
        // Methods
        public YelpBalloonItem_t(string aTitle, string aDisplayHtml) : base() {
            this.InitializeComponent();
            this.mTitleLabel.Text = aTitle;
            // The text is set before HandleNavigating is attached, so the navigation started by
            // setting DocumentText is not cancelled.
            this.mYelpHtmlDisplay.DocumentText = aDisplayHtml;
            this.mYelpHtmlDisplay.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.HandleNavigating);
        }
        public YelpBalloonItem_t(string aTitle) : base() {
            this.InitializeComponent();
            this.mTitleLabel.Text = aTitle;
            this.mYelpHtmlDisplay.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.HandleNavigating);
        }
        public YelpBalloonItem_t() : base() {
            this.InitializeComponent();
            this.mYelpHtmlDisplay.Navigating += new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.HandleNavigating);
        }
        
        /// <summary>
        /// Suspends the buttons, the table and the control in that order; pair each call with
        /// ResumeButtonLayout.
        /// </summary>
        public void SuspendButtonLayout() {
            this.mActionButtons.SuspendLayout();
            this.mYelpTableLayout.SuspendLayout();
            base.SuspendLayout();
        }
        
        public void ResumeButtonLayout() {
            this.mActionButtons.ResumeLayout();
            this.mYelpTableLayout.ResumeLayout();
            base.ResumeLayout();
        }

        // Events
        public event System.EventHandler DocumentComplete {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            add {
                this.DocumentComplete__EventHandler += value;
            }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
            remove {
                this.DocumentComplete__EventHandler -= value;
            }
        }

        [System.Runtime.CompilerServices.SpecialName]
        protected void raise_DocumentComplete(object value0, System.EventArgs value1) {
            // The delegate is copied to a local, so a handler removed from another thread between
            // the null check and the call cannot leave a null to invoke.
            System.EventHandler handler = this.DocumentComplete__EventHandler;
            if (handler != null) {
                handler(value0, value1);
            }
        }
        
        // Properties
        public string Title {
            get {
                return this.mTitleLabel.Text;
            }
            set {
                this.mTitleLabel.Text = value;
            }
        }
        
        public string DisplayHtml {
            get {
                return this.mYelpHtmlDisplay.DocumentText;
            }
            set {
                // Setting DocumentText starts a navigation. The assignment runs inside a Detach_t
                // scope built from the browser, the event name and HandleNavigating, so that
                // navigation is kept from HandleNavigating, which would cancel it, much as the
                // constructors avoid it by attaching the handler late.
                using (NativeInterop.Detach_t DetachObj = new NativeInterop.Detach_t(this.mYelpHtmlDisplay, "Navigating", new System.Windows.Forms.WebBrowserNavigatingEventHandler(HandleNavigating))) {
                    this.mYelpHtmlDisplay.DocumentText = value;
                }
            }
        }
        
        public BalloonPropertyActions_t ActionButtons {
            get {
                return this.mActionButtons;
            }
        }

        // Methods
        private void InitializeComponent() {
            System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(YelpBalloonItem_t));
            this.mYelpTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.mTitleLabel = new System.Windows.Forms.Label();
            this.mYelpHtmlDisplay = new System.Windows.Forms.WebBrowser();
            this.mActionButtons = new BalloonPropertyActions_t();
            this.mYelpTableLayout.SuspendLayout();
            base.SuspendLayout();
            componentResourceManager.ApplyResources(this.mYelpTableLayout, "mYelpTableLayout");
            this.mYelpTableLayout.BackColor = System.Drawing.Color.White;
            this.mYelpTableLayout.Controls.Add(this.mTitleLabel, 0, 0);
            this.mYelpTableLayout.Controls.Add(this.mYelpHtmlDisplay, 0, 1);
            this.mYelpTableLayout.Controls.Add(this.mActionButtons, 0, 2);
            this.mYelpTableLayout.Name = "mYelpTableLayout";
            componentResourceManager.ApplyResources(this.mTitleLabel, "mTitleLabel");
            this.mTitleLabel.Name = "mTitleLabel";
            componentResourceManager.ApplyResources(this.mYelpHtmlDisplay, "mYelpHtmlDisplay");
            System.Drawing.Size webBrowserSize = new System.Drawing.Size(20, 20);
            this.mYelpHtmlDisplay.MinimumSize = webBrowserSize;
            this.mYelpHtmlDisplay.Name = "mYelpHtmlDisplay";
            this.mYelpHtmlDisplay.ScrollBarsEnabled = false;
            this.mYelpHtmlDisplay.DocumentCompleted += new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.HandleDocumentCompleted);
            componentResourceManager.ApplyResources(this.mActionButtons, "mActionButtons");
            this.mActionButtons.Name = "mActionButtons";
            componentResourceManager.ApplyResources(this, "$this");
            this.Controls.Add(this.mYelpTableLayout);
            this.Name = "YelpBalloonItem_t";
            this.mYelpTableLayout.ResumeLayout(false);
            this.mYelpTableLayout.PerformLayout();
            base.ResumeLayout(false);
            base.PerformLayout();
        }
        
        private void HandleDocumentCompleted(object aSender, System.Windows.Forms.WebBrowserDocumentCompletedEventArgs aArgs) {
            System.Drawing.Rectangle webPageSize;
            int largestLabelWidthInYelp;
            System.Drawing.Rectangle webPageSize2;
            int largestLabelHeightInYelp;
            System.Drawing.Rectangle webPageSize3 = this.mYelpHtmlDisplay.Document.Body.ScrollRectangle;
            // The control only ever grows. When the page body is taller than the browser, the
            // control, the table and the browser all grow by the difference; for example, a body
            // of 180 and a browser of 120 add 60 to each. A shorter page changes nothing.
            if (webPageSize3.Height > this.mYelpHtmlDisplay.Height) {
                webPageSize = this.mYelpHtmlDisplay.Document.Body.ScrollRectangle;
                largestLabelHeightInYelp = webPageSize.Height - this.mYelpHtmlDisplay.Height;
                this.Height += largestLabelHeightInYelp;
                this.mYelpTableLayout.Height += largestLabelHeightInYelp;
                this.mYelpHtmlDisplay.Height += largestLabelHeightInYelp;
            }
            System.Drawing.Rectangle webPageSize4 = this.mYelpHtmlDisplay.Document.Body.ScrollRectangle;
            // Width is handled the same way, reading the body again after the height change.
            if (webPageSize4.Width > this.mYelpHtmlDisplay.Width) {
                webPageSize2 = this.mYelpHtmlDisplay.Document.Body.ScrollRectangle;
                largestLabelWidthInYelp = webPageSize2.Width - this.mYelpHtmlDisplay.Width;
                this.Width += largestLabelWidthInYelp;
                this.mYelpTableLayout.Width += largestLabelWidthInYelp;
                this.mYelpHtmlDisplay.Width += largestLabelWidthInYelp;
            }
            this.raise_DocumentComplete(this, System.EventArgs.Empty);
        }
        
        private void HandleNavigating(object aSender, System.Windows.Forms.WebBrowserNavigatingEventArgs aArgs) {
            aArgs.Cancel = true;
            // The URL string is passed on, and the browser itself stays on the current document.
            Module1.OpenUrl(aArgs.Url.ToString());
        }
        
        private void DisposeManagedResources() {
            // Unhooks the two handlers attached in the constructor and in InitializeComponent.
            this.mYelpHtmlDisplay.Navigating -= new System.Windows.Forms.WebBrowserNavigatingEventHandler(this.HandleNavigating);
            this.mYelpHtmlDisplay.DocumentCompleted -= new System.Windows.Forms.WebBrowserDocumentCompletedEventHandler(this.HandleDocumentCompleted);
        }

        protected override void Dispose(bool A_0) {
            if (A_0) {
                try {
                    this.DisposeManagedResources();
                } finally {
                    // Runs in finally, so base disposal happens even if unhooking throws.
                    base.Dispose(true);
                }
            } else {
                base.Dispose(false);
            }
        }
    }
}
