/*
 * Pairs a display name with a bird's-eye display type, so a list can show the name through
 * ToString while code reads the type back through DisplayType.
 */
using System;
using bc;

namespace u
{
	class MapBirdsEyeDisplayTypeTag_t
	{
		public String mName;
		public MapBirdsEyeDisplayType_t mDisplayType;

		public MapBirdsEyeDisplayTypeTag_t(String aName,
			MapBirdsEyeDisplayType_t aDisplayType)
		{
			mName        = aName;
			mDisplayType = aDisplayType;
		}

		public override String ToString()
		{
			return mName;
		}

		public MapBirdsEyeDisplayType_t DisplayType
		{
			get { return mDisplayType; }
		}
	}
}
