/*
 * Pairs a birds-eye display type with the name shown for it.
 */
using System;

namespace bw
{
    class MapBirdsEyeDisplayTypeTag_t
    {
        public String mName;
        public bc.MapBirdsEyeDisplayType_t mDisplayType;

        public MapBirdsEyeDisplayTypeTag_t(String aName, bc.MapBirdsEyeDisplayType_t aDisplayType)
        {
            mName = aName;
            mDisplayType = aDisplayType;
        }

        public override String ToString()
        {
            // Returns the name alone, so the text form is the name while DisplayType carries the
            // value.
            return mName;
        }

        public bc.MapBirdsEyeDisplayType_t DisplayType
        {
            get
            {
                return this.mDisplayType;
            }
        }
    }
}
