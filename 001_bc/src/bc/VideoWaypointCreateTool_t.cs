using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// Video / Waypoint creation tool
    /// </summary>
    internal partial class VideoWaypointCreateTool_t : PanningTool_t
    {
#region Private Members

        private Cursor mCursor ;
        private Dictionary<Panel, PopupList_t> mPopupLists ;

#endregion


#region Construct / Destruct

        /// <summary>
        /// Construct creation tool object
        /// </summary>
        public VideoWaypointCreateTool_t()
        {
            // initialize
            mCursor = Module1.GetCursorFactory().WaypointToolCreate();
            // One popup list per registered panel, keyed by the panel.
            mPopupLists = new Dictionary<Panel, PopupList_t>();
         }

#endregion


#region Inherit

        /// <summary>
        /// Register individual handler methods for each control
        /// </summary>
        /// <param name="aControl">Control to register methods on</param>
        protected override void RegisterHandlers(Panel aControl)
        {
            // register base class handlers
            base.RegisterHandlers(aControl);

            // register mouse click handler
            aControl.MouseClick += HandleMouseClick;

            // create a popup list that handles conflicts
            PopupList_t tPopup = new PopupList_t(mTargets[aControl]);

            // initialize places that may conflict with other
            // objects
            tPopup.Initialize();

            // associate popuplist with control
            if (mPopupLists.ContainsKey(aControl))
            {
                // A repeated registration disposes the list being replaced; ?. tolerates a null
                // entry.
                mPopupLists[aControl]?.Dispose();
            }
            // Adds or overwrites, so a panel never holds two lists.
            mPopupLists[aControl] = tPopup;
        }

        /// <summary>
        /// Unregister individual handler methods for each control
        /// </summary>
        /// <param name="aControl">Control to unregister methods from</param>
        protected override void UnregisterHandlers(Panel aControl)
        {
            // unregister base class handlers
            base.UnregisterHandlers(aControl);

            // unregister mouse click handler
            aControl.MouseClick -= HandleMouseClick;

            // remove popup list
            if (mPopupLists.ContainsKey(aControl))
            {
                mPopupLists[aControl]?.Dispose();
                // Disposed before removal; unregistering an unknown panel changes nothing.
                mPopupLists.Remove(aControl);
            }
        }

        /// <summary>
        /// Sets the cursor related to the tool for a control.
        /// </summary>
        /// <param name="aControl">Control to anchor cursor on</param>
        protected override void SetCursor(Panel aControl)
        {
            // The same cursor instance is shared by every panel.
            aControl.Cursor = mCursor;
        }

#endregion

        /// <summary>
        /// A left click makes a video waypoint at the map position under the mouse (its video is
        /// set in its properties).
        /// </summary>
        private unsafe void HandleMouseClick(object aSender, MouseEventArgs aArgs)
        {
            Panel control = (Panel)aSender;
            if (aArgs.Button != MouseButtons.Left || !IsSelected() || IsInhibited(control) || !mTargets.ContainsKey(control))
            {
                return;
            }
            geo.Position_t position;
            Module1.ScreenToPosition(mTargets[control].NearestSearch, aArgs.X, aArgs.Y, &position);
            Module1.CreateVideoWaypointAtPosition(&position);
        }

        /// <summary>
        /// Nothing of its own to release; base disposal runs in the finally.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected override void Dispose(bool A_0)
        {
            if (A_0)
            {
                try
                {
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                // call base
                base.Dispose(false);
            }
        }
    }
}
