/*
 * Pairs a culture's name with its native display name. ToString returns the display name, which is
 * what a list control shows.
 */
using System.Globalization;

namespace bm
{
	class LocaleTag_t
	{
		private string mCultureName = string.Empty;
		private string mDisplayName = string.Empty;
		public LocaleTag_t(System.Globalization.CultureInfo aInfo)
		{
			mCultureName = aInfo.Name;
			mDisplayName = aInfo.NativeName;
		}

		public string Name
		{
			get { return mCultureName; }
		}

		public override string ToString()
		{
			return (mDisplayName);
		}
	}
}
