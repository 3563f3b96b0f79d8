/*
 * Shows one route's options in a scrolling tab page as a single RouteOptionsProfilePanel_t docked
 * at the top. Display clears the page and builds a new panel for the route, enabled only when the
 * editor allows data changes. ClearControl removes the child controls and disposes the panel, so
 * each Display replaces the panel rather than adding another.
 */
using System.Windows.Forms;

namespace bc
{
    partial class RouteOptionsPage_t : NativeInterop.ClearableTabPage_t
    {
        private RouteTag_t mRouteTag;
        private RouteOptionsProfilePanel_t mOptionsProfilePanel;

        public RouteOptionsPage_t()
        {
            mRouteTag = null;
            mOptionsProfilePanel = null;
            bool lClassInitialized = false;

            try
            {
                BackColor = System.Drawing.SystemColors.Window;                
                Text = "Route Options";
                AutoScroll = true;
                lClassInitialized = true;
            }
            finally
            {
                // If setting the page properties throws, the half-built page is disposed.
                if (lClassInitialized == false)
                {
                    base.Dispose(true);
                }
            }
        }

        public void Display(RouteTag_t aRouteTag)
        {
            ClearControl();
            mRouteTag = aRouteTag;
            DisplayProfilePanel();
        }

        public override void ClearControl()
        {
            // Child controls are removed on every call; the panel is disposed and dropped only
            // while a route is set.
            Controls.Clear();

            if (mRouteTag != null)
            {
                mRouteTag = null;
                RouteOptionsProfilePanel_t lTmpProfilePanel = mOptionsProfilePanel;

                if (lTmpProfilePanel != null)
                {
                    lTmpProfilePanel.Dispose();
                    mOptionsProfilePanel = null;
                }
            }
        }

        private void DisplayProfilePanel()
        {
            // Profile Panel            
            mOptionsProfilePanel = new RouteOptionsProfilePanel_t(mRouteTag);
            mOptionsProfilePanel.Dock = DockStyle.Top;
            // The panel is disabled when data may not be modified, which leaves the options
            // read-only.
            mOptionsProfilePanel.Enabled = Module1.GetUserDataEditor().CanModifyData();
            Controls.Add(mOptionsProfilePanel);
        }

        private void ReleaseResources()
        {
            ClearControl();
        }

        protected override void Dispose(bool aDisposing)
        {
            if (aDisposing)
            {
                // ReleaseResources clears the panel before the base is disposed, and the finally
                // block disposes the base even if clearing throws.
                try
                {
                    ReleaseResources();
                    return;
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            base.Dispose(false);
        }

    }
}
