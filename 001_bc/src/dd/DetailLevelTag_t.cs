/*
 * Tag for a detail level choice: it keeps the level number and shows a name converted from native
 * text.
 */
namespace dd {
    internal class DetailLevelTag_t {
        //  Variables
        private int mDetailLevel;
        private string mName;

        //  Properties
        public int DetailLevel {
            get {
                return mDetailLevel;
            }
        }

        //  Virtual functions
        public override string ToString() {
            return mName;
        }

        //  Functions
        public unsafe DetailLevelTag_t( int aDetailLevel, std.hc* aName ) {
            mDetailLevel = aDetailLevel;
            // The name is converted once here, and ToString returns this copy.
            mName = Module1.NativeToManaged( aName );

            return;
        }
    }
}
