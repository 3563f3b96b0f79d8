/*
 * Pairs a display name with a birds-eye display type, so the object prints as the name while
 * carrying the type.
 */
using bc;

namespace db
{

	internal class MapBirdsEyeDisplayTypeTag_t
	{

		public string mName;
		public MapBirdsEyeDisplayType_t mDisplayType;

		public MapBirdsEyeDisplayTypeTag_t(string aName, MapBirdsEyeDisplayType_t aDisplayType)
		{
			mName = aName;
			mDisplayType = aDisplayType;
		}

		/// <summary>
		/// Printing or listing this object shows the name alone.
		/// </summary>
		public override string ToString()
		{
			return mName;
		}

		public MapBirdsEyeDisplayType_t DisplayType
		{
			get
			{
				return mDisplayType;
			}
		}
	}
}
