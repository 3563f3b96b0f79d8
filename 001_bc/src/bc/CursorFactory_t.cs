using Standard;
using NativeInterop;
using App.Core;
using rgi;
using gdi;
using grp;
using System.ComponentModel;
using System.Windows.Forms;
namespace bc {
    /// <summary>
    /// Singleton holding the cursors used by the map tools and pan directions.
    /// </summary>
    internal class CursorFactory_t : Singleton_t<CursorFactory_t>
    {
        private ComponentResourceManager mResources;
        private Cursor mHandToolOpen;
        private Cursor mHandToolClosed;
        private Cursor mMeasuringTool;
        private Cursor mSelectionTool;
        private Cursor mFeatureDrawTool;
        private Cursor mFeatureInsertTool;
        private Cursor mFeatureEraseTool;
        private Cursor mFeatureDivideTool;
        private Cursor mFeatureMovePointTool;
        private Cursor mWaypointToolCreate;
        private Cursor mBirdsEyeImageryToolCreate;
        private Cursor mAvoidanceslCreateTool;
        private Cursor mZoomTool;
        private Cursor mPanUp;
        private Cursor mPanDown;
        private Cursor mPanLeft;
        private Cursor mPanRight;
        private Cursor mPanUpLeft;
        private Cursor mPanUpRight;
        private Cursor mPanDownLeft;
        private Cursor mPanDownRight;
        private Cursor mDownLeftUpRight;
        private Cursor mDownRightUpLeft;
        private Cursor mUpDown;
        private Cursor mLeftRight;
        private CursorFactory_t() {
            // The resource manager is created once and reads resources embedded for this type.
            if (mResources == null) {
                mResources = new ComponentResourceManager(typeof(CursorFactory_t));
            }
        }
    }
}
