/*
 * Keeps three create-feature buttons in step with a DrawingToolController_t. Button clicks write
 * the chosen value to the controller, and the controller's change events push its state back into
 * the buttons' checked and enabled flags. Initialize must run before any click, because every
 * handler dereferences mController.
 */
using System;

namespace bc
{
    internal partial class DrawingToolbar_t : NativeInterop.ClickThroughToolStrip_t
    {
        private DrawingToolController_t mController;

        //==============================================================================
        public void Initialize(DrawingToolController_t aController)
        {
            mController = aController;
            // HandleFeatureTypeClick unboxes these Tags back to FeatureType_t, so a clicked item
            // whose Tag holds another type throws InvalidCastException.
            mWaypointButton.Tag = DrawingToolController_t.FeatureType_t.eWaypoint;
            mRouteButton.Tag = DrawingToolController_t.FeatureType_t.eRoute; 
            mTrackButton.Tag = DrawingToolController_t.FeatureType_t.eTrack;

            mController.ActionTypeChanged += HandleActionTypeChanged;
            mController.CreateFeatureTypeChanged += HandleCreateFeatureTypeChanged;
            mController.CreateToolEnabledChanged += HandleCreateToolEnabledChanged;

            // Calling the handlers directly makes the buttons match the controller's current state
            // before any change event arrives.
            HandleCreateToolEnabledChanged();
            HandleCreateFeatureTypeChanged();
        }

        //==============================================================================
        private void HandleFeatureTypeClick(object sender, EventArgs e)
        {
            System.Windows.Forms.ToolStripItem tSender = (System.Windows.Forms.ToolStripItem)sender;
            mController.CreateFeatureType = (DrawingToolController_t.FeatureType_t)tSender.Tag;
        }

        //==============================================================================
        private void HandleToolButtonClick(object sender, EventArgs e)
        {
            System.Windows.Forms.ToolStripItem tSender = (System.Windows.Forms.ToolStripItem)sender;
            // The sender's Tag must hold an ActionType_t, and none of the Tags set in Initialize
            // do.
            mController.ActionType = (DrawingToolController_t.ActionType_t)tSender.Tag;
        }

        //==============================================================================
        private void HandleActionTypeChanged()
        {
            // Any change of action clears all three checks, and only in create mode is the current
            // feature type checked again. In every other mode, no button appears checked.
            mWaypointButton.Checked = false;
            mRouteButton.Checked = false;
            mTrackButton.Checked = false;

            if (DrawingToolController_t.ActionType_t.eCreate == mController.ActionType)
                {
                HandleCreateFeatureTypeChanged();
                }
        }

        //==============================================================================
        private void HandleCreateToolEnabledChanged()
        {
            // All three buttons share one enabled flag from the controller.
            mWaypointButton.Enabled = mController.CreateToolEnabled;
            mRouteButton.Enabled = mController.CreateToolEnabled;
            mTrackButton.Enabled = mController.CreateToolEnabled;
        }

        //==============================================================================
        private void HandleCreateFeatureTypeChanged()
        {
            mWaypointButton.Checked = false;
            mRouteButton.Checked = false;
            mTrackButton.Checked = false;
            // A feature type other than the three handled cases falls to default and leaves every
            // button unchecked.
            switch (mController.CreateFeatureType)
            {
                       case DrawingToolController_t.FeatureType_t.eWaypoint:
                            {
                            mWaypointButton.Checked = true;
                            break;
                            }
                       case DrawingToolController_t.FeatureType_t.eRoute:
                            {
                            mRouteButton.Checked = true;
                            break;
                            }
                       case DrawingToolController_t.FeatureType_t.eTrack:
                            {
                            mTrackButton.Checked = true;
                            break;
                            }

                       default:
                       break;
            }
        }
    }
}
