/*
 * Holds a pitch angle for list display; ToString fetches the localized "{0} Degrees" pattern and
 * inserts the pitch number.
 */
using System.Resources;
using clr;

namespace aw {
    class PitchTag_t {
         public PitchTag_t(int aPitch) {
            mPitch = aPitch;
        }

         public int Pitch {
            get {
                return mPitch;
            }
        }

         public override string ToString() {
            string str = string.Format(Module1.GetResourceManager().GetString("{0} Degrees"), mPitch);
             return str;
        }

        private int     mPitch;
    }
}
