/*
 * Shows a 0–100 slider for the draw order of at most one KML or JNX overlay. ShowDrawOrder stores
 * the overlay, subscribes to its change events and refreshes the slider. HideDrawOrder
 * unsubscribes and clears both overlay fields. Overlay events flow into UpdateControl, which reads
 * the draw order into the slider. The slider's value is written back to the overlay only when
 * mouse capture ends or a key is released. If both fields are set, the KML overlay is used for
 * both reading and writing.
 */
namespace bc
{
    using System;
    using System.ComponentModel;
    using System.Resources;
    using System.Windows.Forms;

    partial class DrawOrderControl_t : UserControl
    {
        private Container components;
        private TrackBar mDrawOrder;
        private Label mDrawOrderLabel;
        private Label mTopLabel;
        private Label mBottomLabel;
        private Label mWarningLabel;
        private JnxOverlayTag_t mJnxOverlay;
        private KmlOverlayTag_t mKmlOverlay;

        public DrawOrderControl_t()
        {
            this.mJnxOverlay = null;
            this.mKmlOverlay = null;

            // This call is required by the Windows.Forms Designer.
            this.InitializeComponent();
            // Runs before Minimum and Maximum are set below, so it uses the range from resources;
            // with no overlay it disables the slider and moves it to Minimum.
            this.UpdateControl();

            this.mDrawOrder.BackColor = System.Drawing.Color.White;
            // A range of 0 to 100 with a tick every 10 gives 11 tick marks.
            this.mDrawOrder.Maximum = 100;
            this.mDrawOrder.Minimum = 0;
            this.mDrawOrder.TickFrequency = 10;

            this.mDrawOrder.KeyUp += new KeyEventHandler(this.HandleDrawOrderKeyUp);
            this.mDrawOrder.MouseCaptureChanged += new EventHandler(this.HandleDrawOrderMouseCaptureChanged);
        }

        /// <summary>
        /// A null argument throws at the subscription below. Call HideDrawOrder before showing a
        /// different overlay, because the previous overlay's handlers are detached only there.
        /// </summary>
        public void ShowDrawOrder(KmlOverlayTag_t aOverlayTag)
        {
            this.mKmlOverlay = aOverlayTag;
            this.mKmlOverlay.DrawOrderChanged += new EventHandler(this.HandleDrawOrderChanged);
            this.mKmlOverlay.DownloadChanged += new EventHandler(this.HandleDownloadChanged);

            this.UpdateControl();
        }

        public void ShowDrawOrder(JnxOverlayTag_t aOverlayTag)
        {
            this.mJnxOverlay = aOverlayTag;

            this.mJnxOverlay.DrawOrderChanged += new EventHandler(this.HandleDrawOrderChanged);
            this.mJnxOverlay.DownloadChanged += new EventHandler(this.HandleDownloadChanged);
            // Only JNX overlays report unlock status changes, so HideDrawOrder detaches this
            // handler only from the JNX overlay.
            this.mJnxOverlay.UnlockStatusChanged += new EventHandler(this.HandleUnlockStatusChanged);

            this.UpdateControl();
        }

        public void HideDrawOrder()
        {
            if (null != this.mJnxOverlay)
            {
                // A new delegate with the same target and method compares equal, so this removes
                // the handler added in ShowDrawOrder.
                this.mJnxOverlay.DrawOrderChanged -= new EventHandler(this.HandleDrawOrderChanged);
                this.mJnxOverlay.DownloadChanged -= new EventHandler(this.HandleDownloadChanged);
                this.mJnxOverlay.UnlockStatusChanged -= new EventHandler(this.HandleUnlockStatusChanged);
                this.mJnxOverlay = null;
            }

            if (null != this.mKmlOverlay)
            {
                this.mKmlOverlay.DrawOrderChanged -= new EventHandler(this.HandleDrawOrderChanged);
                this.mKmlOverlay.DownloadChanged -= new EventHandler(this.HandleDownloadChanged);
                this.mKmlOverlay = null;
            }

            this.UpdateControl();
        }

        private void InitializeComponent()
        {
            System.Windows.Forms.TableLayoutPanel theMainLayout = new System.Windows.Forms.TableLayoutPanel();

            this.mDrawOrder = new System.Windows.Forms.TrackBar();
            this.mTopLabel = new System.Windows.Forms.Label();
            this.mBottomLabel = new System.Windows.Forms.Label();
            this.mDrawOrderLabel = new System.Windows.Forms.Label();
            this.mWarningLabel = new System.Windows.Forms.Label();
            theMainLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mDrawOrder)).BeginInit();
            this.SuspendLayout();
            // 
            // theMainLayout
            // 
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(DrawOrderControl_t));
            resources.ApplyResources(theMainLayout, "theMainLayout");
            theMainLayout.Controls.Add(this.mDrawOrder, 0, 4);
            theMainLayout.Controls.Add(this.mTopLabel, 0, 3);
            theMainLayout.Controls.Add(this.mBottomLabel, 0, 5);
            theMainLayout.Controls.Add(this.mDrawOrderLabel, 0, 0);
            theMainLayout.Controls.Add(this.mWarningLabel, 0, 1);
            theMainLayout.Name = "theMainLayout";
            // 
            // mDrawOrder
            // 
            resources.ApplyResources(this.mDrawOrder, "mDrawOrder");
            this.mDrawOrder.Name = "mDrawOrder";
            this.mDrawOrder.TickStyle = System.Windows.Forms.TickStyle.Both;
            // 
            // mTopLabel
            // 
            resources.ApplyResources(this.mTopLabel, "mTopLabel");
            this.mTopLabel.Name = "mTopLabel";
            // 
            // mBottomLabel
            // 
            resources.ApplyResources(this.mBottomLabel, "mBottomLabel");
            this.mBottomLabel.Name = "mBottomLabel";
            // 
            // mDrawOrderLabel
            // 
            resources.ApplyResources(this.mDrawOrderLabel, "mDrawOrderLabel");
            this.mDrawOrderLabel.MinimumSize = new System.Drawing.Size(90, 0);
            this.mDrawOrderLabel.Name = "mDrawOrderLabel";
            // 
            // mWarningLabel
            // 
            resources.ApplyResources(this.mWarningLabel, "mWarningLabel");
            this.mWarningLabel.MaximumSize = new System.Drawing.Size(117, 0);
            this.mWarningLabel.Name = "mWarningLabel";
            // 
            // theOverlayControl
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(theMainLayout);
            this.MinimumSize = new System.Drawing.Size(121, 0);
            this.Name = "DrawOrderControl_t";
            theMainLayout.ResumeLayout(false);
            theMainLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.mDrawOrder)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private void HandleDrawOrderKeyUp(object sender, KeyEventArgs e)
        {
            // Keyboard moves don't hold mouse capture, so the shared handler passes the Capture
            // check and writes the value.
            this.HandleDrawOrderMouseCaptureChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// The slider shows the draw order of the overlay shown; with no overlay it is disabled.
        /// </summary>
        private void UpdateControl()
        {
            int drawOrder = this.mDrawOrder.Minimum;
            if (null != this.mKmlOverlay)
            {
                drawOrder = this.mKmlOverlay.DrawOrder;
            }
            else if (null != this.mJnxOverlay)
            {
                drawOrder = this.mJnxOverlay.DrawOrder;
            }
            // The slider is enabled only while an overlay is attached.
            this.mDrawOrder.Enabled = null != this.mKmlOverlay || null != this.mJnxOverlay;
            // Out-of-range draw orders are clamped rather than letting Value throw; with the 0–100
            // range, 150 shows as 100 and -5 as 0.
            this.mDrawOrder.Value = Math.Max(this.mDrawOrder.Minimum, Math.Min(this.mDrawOrder.Maximum, drawOrder));
        }

        private void HandleDrawOrderChanged(object sender, EventArgs e)
        {
            this.UpdateControl();
        }

        /// <summary>
        /// The slider's value goes to the overlay once a drag ends (or a key is released), not at
        /// each step of the drag.
        /// </summary>
        private void HandleDrawOrderMouseCaptureChanged(object sender, EventArgs e)
        {
            // While a drag is in progress the slider holds mouse capture, so intermediate values
            // are skipped.
            if (this.mDrawOrder.Capture)
            {
                return;
            }
            if (null != this.mKmlOverlay)
            {
                this.mKmlOverlay.DrawOrder = this.mDrawOrder.Value;
            }
            else if (null != this.mJnxOverlay)
            {
                this.mJnxOverlay.DrawOrder = this.mDrawOrder.Value;
            }
        }

        private void HandleDownloadChanged(object sender, EventArgs e)
        {
            this.UpdateControl();
        }

        private void HandleUnlockStatusChanged(object sender, EventArgs e)
        {
            this.UpdateControl();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                if (components != null)
                {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
    }
}
