/*
 * Combo box entry for an activity given by a string. The only constructor marks it as not
 * predefined with resource id 0, and ToString returns the string for display.
 */
using System.Runtime.InteropServices;
using Microsoft.VisualC;

namespace cy
{
	internal class ActivityComboBoxItem_t
	{
		public bool mIsPredefinedActivity;
		public uint mResourceId;
		public string mResourceString;
        public ActivityComboBoxItem_t(string aResourceString)
		{
            mIsPredefinedActivity = false;
			mResourceId = 0u;
			mResourceString = aResourceString;
		}
		public bool IsPredefinedActivity
		{
            // Marshals the bool as a single byte for native callers.
            [return: MarshalAs(UnmanagedType.U1)]
            get
			{
                bool theIsPredefined = mIsPredefinedActivity;
                return theIsPredefined;
			}
		}
		public uint ResourceId()
		{
            uint theResourceId = mResourceId;
            return theResourceId;
		}
		public override string ToString()
		{
            string theResourceString = mResourceString;
            return theResourceString;
		}
	}
}
