/*
 * Small tag objects for options lists: ZoomTag_t pairs a zoom level with a name converted from a
 * native string and shows that name through ToString, and PitchTag_t wraps a single pitch value.
 */
namespace bi {
    using std = global::std;

    internal class ZoomTag_t {
        private uint mZoomLevel;
        private string mName;

        public unsafe ZoomTag_t(uint aZoomLevel, std.hc* aName) {
            mZoomLevel = aZoomLevel;
            mName = Module1.NativeToManaged(aName);
        }
        public uint ZoomLevel {
            get {
                return mZoomLevel;
            }
        }
        public override string ToString() {
            return mName;
        }
    }

    internal class PitchTag_t {
        private int mPitch;

        public PitchTag_t(int aPitch) {
            mPitch = aPitch;
        }

        public int Pitch {
            get {
                return mPitch;
            }
        }
    }
}
