/*
 * Records a culture's LCID and a display name, taken from the native name of its nearest neutral
 * ancestor except for LCIDs 1046 and 2070.
 */
using System.Globalization;

namespace bs
{
	internal class LocaleTag_t
	{
		private int mLocaleId;

		private string mName;

		public int LocaleId
		{
			get
			{
				int num = mLocaleId;
				return num;
			}
		}

		public LocaleTag_t(CultureInfo aInfo)
		{
			mLocaleId = aInfo.LCID;
			mName = null;
			if (mLocaleId != 1046 && mLocaleId != 2070)
			{
				// The loop stops at a neutral culture, or at a culture that is its own parent,
				// such as the invariant culture.
				while (!aInfo.IsNeutralCulture && !aInfo.Equals(aInfo.Parent))
				{
					aInfo = aInfo.Parent;
				}
			}
			mName = aInfo.NativeName;
		}

		public override string ToString()
		{
			string result = mName;
			return result;
		}
	}
}
