using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// Photo / Waypoint creation tool
    /// </summary>
    internal partial class PhotoWaypointCreateTool_t : PanningTool_t
    {
        private Cursor mCursor;
        private Dictionary<Panel, PopupList_t> mPopupLists;
        private string mPhotoPath;

        /// <summary>
        /// Path of selected photo
        /// </summary>
        public string SelectedPhoto
        {
            get
            {
                // return path
                return mPhotoPath ;
            }
        }

        /// <summary>
        /// Construct creation tool object
        /// </summary>
        public PhotoWaypointCreateTool_t()
        {
            // initialize
            mCursor = Module1.GetCursorFactory().WaypointToolCreate();
            mPopupLists = new Dictionary<Panel, PopupList_t>();
            // Empty until a photo is chosen, so SelectedPhoto is never null after construction.
            mPhotoPath = string.Empty ;
        }


        /// <summary>
        /// Activate tool
        /// </summary>
        public override void Select()
        {
            // prepare panning
            base.Select();

            // open dialog for selecting photo
            PromptForPhoto();
        }

        /// <summary>
        /// Re-select version of activate
        /// </summary>
        public override void Reselect()
        {
            // reopen photo selection dialog
            PromptForPhoto();
        }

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
                // Registering a panel again disposes the list it replaces; ?. tolerates a null
                // entry.
                mPopupLists[aControl]?.Dispose();
            }
            // The indexer adds a new entry or overwrites the old one, so each panel keeps at most
            // one popup list.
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
                // Disposed before removal; a panel that was never registered leaves the dictionary
                // unchanged.
                mPopupLists.Remove(aControl);
            }
        }

        /// <summary>
        /// Sets the cursor related to the tool for a control.
        /// </summary>
        /// <param name="aControl">Control to anchor cursor on</param>
        protected override void SetCursor(Panel aControl)
        {
            // One cursor instance is shared by every panel using this tool.
            aControl.Cursor = mCursor;
        }

        /// <summary>
        /// Asks for the photo the next waypoints show; a cancelled choice leaves none chosen.
        /// </summary>
        private void PromptForPhoto()
        {
            using (OpenFileDialog dialog = new OpenFileDialog())
            {
                dialog.Filter = "Photos (*.jpg;*.jpeg;*.png;*.bmp;*.gif;*.tif;*.tiff)|*.jpg;*.jpeg;*.png;*.bmp;*.gif;*.tif;*.tiff|All files (*.*)|*.*";
                dialog.CheckFileExists = true;
                mPhotoPath = (dialog.ShowDialog() == DialogResult.OK) ? dialog.FileName : string.Empty;
            }
        }

        /// <summary>
        /// A left click makes a waypoint showing the chosen photo at the map position under the
        /// mouse; with no photo chosen, the photo is asked for first.
        /// </summary>
        private unsafe void HandleMouseClick(object aSender, MouseEventArgs aArgs)
        {
            Panel control = (Panel)aSender;
            if (aArgs.Button != MouseButtons.Left || !IsSelected() || IsInhibited(control) || !mTargets.ContainsKey(control))
            {
                return;
            }
            if (string.IsNullOrEmpty(mPhotoPath))
            {
                PromptForPhoto();
                if (string.IsNullOrEmpty(mPhotoPath))
                {
                    return;
                }
            }
            geo.Position_t position;
            Module1.ScreenToPosition(mTargets[control].NearestSearch, aArgs.X, aArgs.Y, &position);
            Module1.CreatePhotoWaypointAtPosition(&position, mPhotoPath);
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
