/*
 * Hands out mouse cursors for the map tools, each built from cursor bytes in this type's embedded
 * resources. The private constructor creates the resource manager that Load reads. Each public
 * accessor pairs its own cache field with a resource name, so every cursor is built at most once
 * per factory and the same Cursor object is returned afterwards.
 */
using Standard;
using NativeInterop;
using App.Core;
using gdi;
using System.ComponentModel;
using System.IO;
using System.Windows.Forms;
namespace bc {
    internal class CursorFactory_t : Singleton_t<CursorFactory_t>
    {
        /// <summary>
        /// Created in the constructor and used by every Load; resources are looked up under this
        /// type's full name.
        /// </summary>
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
        /// <summary>
        /// The ref argument lets Load store the new cursor in this accessor's own field.
        /// </summary>
        public Cursor HandToolOpen() {
            return Load(ref mHandToolOpen, "HandToolOpen");
        }
        public Cursor HandToolClosed() {
            return Load(ref mHandToolClosed, "HandToolClosed");
        }
        public Cursor FeatureDrawTool() {
            return Load(ref mFeatureDrawTool, "FeatureDrawTool");
        }
        public Cursor FeatureInsertTool() {
            return Load(ref mFeatureInsertTool, "FeatureInsertTool");
        }
        public Cursor FeatureEraseTool() {
            return Load(ref mFeatureEraseTool, "FeatureEraseTool");
        }
        public Cursor FeatureDivideTool() {
            return Load(ref mFeatureDivideTool, "FeatureDivideTool");
        }
        public Cursor FeatureMovePointTool() {
            return Load(ref mFeatureMovePointTool, "FeatureMovePointTool");
        }
        public Cursor WaypointToolCreate() {
            return Load(ref mWaypointToolCreate, "WaypointToolCreate");
        }
        public Cursor ZoomTool() {
            return Load(ref mZoomTool, "ZoomTool");
        }
        public Cursor BirdsEyeImageryToolCreate() {
            return Load(ref mBirdsEyeImageryToolCreate, "BirdsEyeImageryToolCreate");
        }
        public Cursor AvoidancesCreateTool() {
            return Load(ref mAvoidanceslCreateTool, "AvoidancesCreateTool");
        }
        /// <summary>
        /// Each cursor is read from this type's resources the first time it is asked for and kept.
        /// </summary>
        private Cursor Load(ref Cursor aCursor, string aName) {
            if (aCursor == null) {
                // The resource must be stored as a byte array of cursor data: a resource of
                // another type fails the cast, and a missing one gives a null array that
                // MemoryStream rejects. The stream goes to the Cursor and is not disposed here.
                aCursor = new Cursor(new MemoryStream((byte[])mResources.GetObject(aName)));
            }
            return aCursor;
        }
        private CursorFactory_t() {
            if (mResources == null) {
                mResources = new ComponentResourceManager(typeof(CursorFactory_t));
            }
        }
    }
}
