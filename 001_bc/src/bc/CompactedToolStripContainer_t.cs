/*
 * Keeps toolbars in the top panel from being pushed around when one of them changes width. When a
 * control is added to the top panel, its width is recorded and its Layout event is watched. When a
 * bounds layout shows a new width, the visible toolbars to its right on the same row are recorded
 * with their current locations. A one-shot handler on the panel's own Layout then moves them back.
 * Tracking ends when a control leaves the panel or the container is disposed.
 */
namespace bc
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Drawing;
    using System.Windows.Forms;

    internal partial class CompactedToolStripContainer_t : ToolStripContainer
    {
        /// <summary>
        /// Last known width of each tracked top-panel control, compared on each bounds layout to
        /// detect a width change.
        /// </summary>
        private Dictionary<Control, int> mOldSizes = new Dictionary<Control, int>();
        /// <summary>
        /// Locations to restore after the next panel layout, keyed by control; it is filled by the
        /// layout handler and emptied by HandleContainerLayout.
        /// </summary>
        private Dictionary<Control, Point> mControlLocations = new Dictionary<Control, Point>();
        /// <summary>
        /// Same controls as the keys of mOldSizes, kept as a list so the Layout subscriptions can
        /// be detached and reattached in one pass.
        /// </summary>
        private ArrayList mTrackedControls = new ArrayList();

        /// <summary>
        /// Only the panel's add and remove events are hooked here; controls already in the panel at
        /// this point are not tracked until added again.
        /// </summary>
        public CompactedToolStripContainer_t()
        {
            bool flag = false;
            try
            {
                base.TopToolStripPanel.ControlAdded += new ControlEventHandler(this.HandleTopPanelControlAdded);
                base.TopToolStripPanel.ControlRemoved += new ControlEventHandler(this.HandleTopPanelControlRemoved);
                this.CausesValidation = false;
                flag = true;
            }
            finally
            {
                // Reached with flag still false only if a step above threw; the partly built
                // control is then disposed before the exception leaves the constructor.
                if (!flag)
                {
                    base.Dispose(true);
                }
            }
        }

        /// <summary>
        /// Detaches the width watcher from every tracked control so that moving controls in
        /// HandleContainerLayout does not re-enter the layout handler.
        /// </summary>
        private void DisableTopPanelControlEvents()
        {
            IEnumerator enumerator = this.mTrackedControls.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    ((Control) enumerator.Current).Layout -= new LayoutEventHandler(this.HandleTopPanelControlLayout);
                }
            }
            finally
            {
                if (enumerator is IDisposable)
                {
                    ((IDisposable) enumerator).Dispose();
                }
            }
        }

        protected override void Dispose(bool A_0)
        {
            // Cleanup runs before the base disposal so the panel is still there when its handlers
            // are detached; the finally block makes base disposal happen even if Cleanup throws.
            if (A_0)
            {
                try
                {
                    this.Cleanup();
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

        /// <summary>
        /// Reattaches the width watcher to every tracked control; it is paired with
        /// DisableTopPanelControlEvents around the restore step.
        /// </summary>
        private void EnableTopPanelControlEvents()
        {
            IEnumerator enumerator = this.mTrackedControls.GetEnumerator();
            try
            {
                while (enumerator.MoveNext())
                {
                    ((Control) enumerator.Current).Layout += new LayoutEventHandler(this.HandleTopPanelControlLayout);
                }
            }
            finally
            {
                if (enumerator is IDisposable)
                {
                    ((IDisposable) enumerator).Dispose();
                }
            }
        }

        private void HandleTopPanelControlAdded(object sender, ControlEventArgs e)
        {
            // The key check keeps a control added twice from getting a second Layout subscription
            // and from making Add throw on a duplicate key.
            if (!this.mOldSizes.ContainsKey(e.Control))
            {
                e.Control.Layout += new LayoutEventHandler(this.HandleTopPanelControlLayout);
                this.mOldSizes.Add(e.Control, e.Control.Width);
                this.mTrackedControls.Add(e.Control);
            }
        }

        /// <summary>
        /// Watches one toolbar's bounds layouts and, on a width change, queues its right-hand
        /// neighbours for restoring. For example, if a toolbar at (0,0) grows from 100 to 150 wide,
        /// toolbars at (100,0) and (200,0) are recorded, while one at (0,25) is on another row and
        /// is ignored.
        /// </summary>
        private void HandleTopPanelControlLayout(object sender, LayoutEventArgs e)
        {
            bool flag = true;
            Control key = sender as Control;
            // Only layouts caused by a bounds change with both affected fields set are handled;
            // other layout reasons leave the stored width as it is.
            if ((((key != null) && (e.AffectedComponent != null)) && (e.AffectedControl != null)) && e.AffectedProperty.ToString().Equals("Bounds"))
            {
                // While the owning form is minimized, width changes are ignored, and the stored
                // width stays at its last normal value.
                if ((this.ParentForm == null) || (this.ParentForm.WindowState != FormWindowState.Minimized))
                {
                    // The key is present here because this handler is attached only together with
                    // an entry in mOldSizes, and both are removed together.
                    if (key.Width != this.mOldSizes[key])
                    {
                        Point location = key.Location;
                        foreach (Control control2 in base.TopToolStripPanel.Controls)
                        {
                            Point point2 = control2.Location;
                            // A control qualifies if it is visible, has exactly the same Y, and
                            // starts further right. Its location is overwritten if it was already
                            // queued.
                            if (((control2.Visible == flag) && (point2.Y == location.Y)) && (point2.X > location.X))
                            {
                                this.mControlLocations[control2] = point2;
                            }
                        }
                        if (this.mControlLocations.Count > 0)
                        {
                            // The restore is deferred to the panel's next layout, after the panel
                            // has moved the toolbars. HandleContainerLayout unsubscribes itself
                            // when it runs.
                            base.TopToolStripPanel.Layout += new LayoutEventHandler(this.HandleContainerLayout);
                        }
                        // Storing the new width means the next layout at this size does not queue
                        // another restore.
                        this.mOldSizes[key] = key.Width;
                    }
                }
            }
        }

        /// <summary>
        /// Runs once after a toolbar's width changed: the toolbars that stood to its right on the
        /// same row are put back where they were, so the row keeps its order instead of wrapping.
        /// </summary>
        private void HandleContainerLayout(object sender, LayoutEventArgs e)
        {
            // Unsubscribing first makes this handler run only once for each queued restore.
            base.TopToolStripPanel.Layout -= new LayoutEventHandler(this.HandleContainerLayout);
            this.DisableTopPanelControlEvents();
            try
            {
                foreach (KeyValuePair<Control, Point> pair in this.mControlLocations)
                {
                    pair.Key.Location = pair.Value;
                }
            }
            finally
            {
                // Clearing and reattaching happen in finally, so a failed move still leaves the
                // queue empty and the controls watched again.
                this.mControlLocations.Clear();
                this.EnableTopPanelControlEvents();
            }
        }

        /// <summary>
        /// Leaves the panel and every tracked toolbar.
        /// </summary>
        private void Cleanup()
        {
            // Detaches all handlers this class attached, then empties all three collections so no
            // control is still referenced afterwards.
            base.TopToolStripPanel.ControlAdded -= new ControlEventHandler(this.HandleTopPanelControlAdded);
            base.TopToolStripPanel.ControlRemoved -= new ControlEventHandler(this.HandleTopPanelControlRemoved);
            base.TopToolStripPanel.Layout -= new LayoutEventHandler(this.HandleContainerLayout);
            this.DisableTopPanelControlEvents();
            this.mTrackedControls.Clear();
            this.mOldSizes.Clear();
            this.mControlLocations.Clear();
        }

        /// <summary>
        /// Undoes everything HandleTopPanelControlAdded set up for the control. Removing a control
        /// that was never tracked leaves the collections unchanged.
        /// </summary>
        private void HandleTopPanelControlRemoved(object sender, ControlEventArgs e)
        {
            e.Control.Layout -= new LayoutEventHandler(this.HandleTopPanelControlLayout);
            this.mOldSizes.Remove(e.Control);
            this.mTrackedControls.Remove(e.Control);
        }
    }
}
