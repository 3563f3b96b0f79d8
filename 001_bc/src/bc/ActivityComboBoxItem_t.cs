/*
 * A combo box entry that displays the resource string it was built with, starting as not
 * predefined and with an empty type string.
 */
namespace bc
{
	internal class ActivityComboBoxItem_t
	{
		public bool mIsPredefinedActivity;

		public string mResourceString;

		public string mActivityTypeString;

		public ActivityComboBoxItem_t(string aResourceString)
		{
			mIsPredefinedActivity = false;
			mResourceString = aResourceString;
			mActivityTypeString = string.Empty;
		}

		public bool IsPredefinedActivity
		{
			get { return mIsPredefinedActivity; }
		}

		/// <summary>
		/// The combo box shows this text for the entry.
		/// </summary>
		public override string ToString()
		{
			return mResourceString;
		}
	}
}
