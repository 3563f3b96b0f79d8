/*
 * Pairs a zoom level with a display name converted from a native string at construction; ToString
 * returns that stored name.
 */
using std;

namespace aw {
    class ZoomTag_t {
         public unsafe ZoomTag_t(uint aZoomLevel, gh* aName) {
            mZoomLevel = aZoomLevel;
            mName = Module1.ToManagedStringOrNull(aName);
        }
        public uint ZoomLevel {
            get {
                return mZoomLevel;
            }
        }
         public override string ToString() {
            return mName;
        }
        private uint mZoomLevel;
        private string mName;
    }
}
