/*
 * Represents an activity entry for a combo box. The constructor marks it as not predefined with
 * resource id 0. Its public fields can be changed afterward, and ToString returns the stored
 * string.
 */
using ClrWrapper;

namespace bp
{
	class ActivityComboBoxItem_t
	{
		public bool mIsPredefinedActivity;
		public uint mResourceId;
		public string mResourceString;
		public ActivityComboBoxItem_t(string aResourceString)
		{
			mIsPredefinedActivity = false;
			mResourceId = 0;
			mResourceString = aResourceString;
		}
		public bool IsPredefinedActivity
		{
			get {
				return(mIsPredefinedActivity);
			}
		}
		public uint ResourceId()
		{
			return(mResourceId);
		}
		public override string ToString()
		{
			return(mResourceString);
		}
	}
}
