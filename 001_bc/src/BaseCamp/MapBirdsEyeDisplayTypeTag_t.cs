using System;
using BCMapNS = bc;

namespace BaseCamp
{
    /// <summary>
    /// Class that is used to hold the name and Display Type enum.
    /// </summary>
    class MapBirdsEyeDisplayTypeTag_t
    {
        /// <summary>
        /// Construct the tag with the specified name and display type.
        /// </summary>
        /// <param name="aName">Product name to assign this tag</param>
        /// <param name="aDisplayType">Product Display Type to assign this tag</param>
        public MapBirdsEyeDisplayTypeTag_t(string aName, BCMapNS.MapBirdsEyeDisplayType_t aDisplayType)
        {
            mName = aName;
            mDisplayType = aDisplayType;
        }

        /// <summary>
        /// Returns the string describing the tag. This string will be the Product name set for this tag.
        /// </summary>
        /// <returns>The string describing this tag.</returns>
        public override string ToString()
        {
            // Only the name is shown, so two tags with the same name look alike in a list and
            // differ only by DisplayType.
            return mName;
        }

        /// <summary>
        /// Backed by the public field, which callers can overwrite directly, so this value can
        /// change after construction.
        /// </summary>
        public BCMapNS.MapBirdsEyeDisplayType_t DisplayType { get { return mDisplayType; } }

        public string mName;
        public BCMapNS.MapBirdsEyeDisplayType_t mDisplayType;
    }
}
