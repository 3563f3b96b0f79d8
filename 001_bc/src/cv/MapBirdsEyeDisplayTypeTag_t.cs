using System;

using bc;

namespace cv
{
	/// <summary>
	/// Pairs a display name with its display type, so a selected list item yields the type through
	/// DisplayType.
	/// </summary>
	class MapBirdsEyeDisplayTypeTag_t
	{
		/// <summary>
		/// Name of the Birds Eye Display Type
		/// </summary>
		public string mName;
		/// <summary>
		/// MapBirdsEyeDisplayType of the associated tag
		/// </summary>
		public MapBirdsEyeDisplayType_t mDisplayType;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="aName"></param>
		/// <param name="aDisplayType"></param>
		public MapBirdsEyeDisplayTypeTag_t(string aName, MapBirdsEyeDisplayType_t aDisplayType)
		{
			mName = aName;
			mDisplayType = aDisplayType;
		}

		/// <summary>
		/// Standard overrride for display in user interface (used by user interface list boxes)
		/// </summary>
		public override string ToString()
		{
			// Only the name is shown, so two tags with the same name look identical even when
			// their display types differ.
			return mName;
		}

		/// <summary>
		/// MapBirdsEyeDisplayType of the associated tag
		/// </summary>
		public MapBirdsEyeDisplayType_t DisplayType
		{
			get { return mDisplayType; }
		}

	}
}
