/*
 * A geocache find result that shows its details in a map balloon and offers waypoint, route and
 * print actions from it. DisplayProperties builds a GeoCacheProperties_t, turns on four action
 * buttons wired to this object's handlers and anchors the balloon at the cache position.
 * HideProperties removes the balloon and clears the field. Every action handler except print hides
 * the balloon after acting, and disposal hides it too.
 */
using System;

namespace bc
{
    internal partial class GeoCacheResult_t : FindResult_t
    {
        private GeoCacheTag_t mGeoCacheTag;
        private string mUrl;
        /// <summary>
        /// Non-null only while a balloon from DisplayProperties is on screen; HideProperties resets
        /// it to null.
        /// </summary>
        private BalloonPopupIntf_t mPropertiesBalloon;

        public override void DisplayProperties()
        {
            GeoCacheProperties_t a = null;
            a = new GeoCacheProperties_t(mGeoCacheTag, mUrl);
            // Button changes are batched between SuspendButtonLayout and ResumeButtonLayout, so
            // the button panel is laid out once.
            a.SuspendButtonLayout();
            a.ActionButtons.CreateWaypointButton.Visible = true;
            a.ActionButtons.CreateWaypointButton.Click += new global::System.EventHandler(this.HandleCreateWaypointClicked);
            a.ActionButtons.CreateRouteFromResultButton.Visible = true;
            a.ActionButtons.CreateRouteFromResultButton.Click += new global::System.EventHandler(this.HandleCreateRouteClicked);
            a.ActionButtons.AddToSelectedRouteButton.Visible = true;
            a.ActionButtons.AddToSelectedRouteButton.Click += new global::System.EventHandler(this.HandleAddToRouteClicked);
            a.ActionButtons.PrintButton.Visible = true;
            a.ActionButtons.PrintButton.Click += new global::System.EventHandler(this.HandlePrintClicked);
            a.ResumeButtonLayout();
            // The returned handle is kept so that HideProperties can remove this balloon later.
            this.mPropertiesBalloon = Module1.GetBalloonManager().AddControl(a, mGeoCacheTag.Position, BalloonPopupIntf_t.BalloonPriority_t.eSingleton);
            this.mPropertiesBalloon.ClientOwner = true;
            this.mPropertiesBalloon.Closable = true;
            this.mPropertiesBalloon.ShowPopup();
        }

        public override void HideProperties()
        {
            base.HideProperties();
            // The null check lets HideProperties run repeatedly, so disposing after an action
            // handler has already hidden the balloon only calls the base again.
            if (this.mPropertiesBalloon != null)
            {
                Module1.GetBalloonManager().RemoveBalloon(this.mPropertiesBalloon);
                this.mPropertiesBalloon = null;
            }
        }

        public override bool HasProperties
        {
            get
            {
                // Always true, so callers may always offer this result's properties.
                bool a = true;
                return a;
            }
        }

        /// <summary>
        /// Managed release: the properties balloon goes with the result, and with it the handlers
        /// that DisplayProperties attached to its buttons.
        /// </summary>
        private void DisposePhase2()
        {
            HideProperties();
        }

        private void HandleCreateWaypointClicked(object aSender, EventArgs aArgs)
        {
            // Name, position and location come from the tag, and the remaining text fields are
            // passed empty.
            Module1.CreateWaypointFromPoint(mGeoCacheTag.Name, mGeoCacheTag.Position, string.Empty, mGeoCacheTag.Location, string.Empty, string.Empty, string.Empty, string.Empty);
            HideProperties();
        }

        private void HandleCreateRouteClicked(object aSender, EventArgs aArgs)
        {
            Module1.CreateRouteToPoint(mGeoCacheTag.Name, mGeoCacheTag.Position);
            HideProperties();
        }

        private void HandleAddToRouteClicked(object aSender, EventArgs aArgs)
        {
            Module1.AddPointToSelectedRoute(mGeoCacheTag.Name, mGeoCacheTag.Position);
            HideProperties();
        }

        /// <summary>
        /// Prints the cache's code, type and short description under its name; the balloon stays
        /// open.
        /// </summary>
        private void HandlePrintClicked(object aSender, EventArgs aArgs)
        {
            // Puts the code, type and short description on separate lines using the platform
            // newline; a null entry becomes an empty line.
            string lText = string.Join(Environment.NewLine, new string[] { mGeoCacheTag.Code, mGeoCacheTag.Type, mGeoCacheTag.ShortDescriptionString });
            Module1.PrintPoint(mGeoCacheTag.Name, mGeoCacheTag.Position, lText);
        }

        /// <summary>
        /// When disposing, the balloon is hidden first, and the finally block still disposes the
        /// base if hiding throws.
        /// </summary>
        protected override void Dispose(bool a)
        {
            if (a)
            {
                try
                {
                    this.DisposePhase2();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
