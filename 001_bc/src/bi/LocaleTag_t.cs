/*
 * Turns a culture into a list item that keeps the culture's LCID but shows the native name of its
 * neutral language.
 */
using System.Globalization;

namespace bi
{
    class LocaleTag_t
    {
        private int mLocaleId;
        private string mName;

        public LocaleTag_t(CultureInfo aInfo)
        {
            mLocaleId = aInfo.LCID;
            mName = null;
            // Portuguese (Brazil) and Portuguese (Portugal) keep their specific names instead of the neutral language
            if (mLocaleId != 1046 && mLocaleId != 2070)
            {
                // Walks up Parent until it reaches a neutral culture or the invariant culture,
                // whose Parent is itself; for example fr-CA shows the native name of fr.
                while (!aInfo.IsNeutralCulture && !aInfo.Equals(aInfo.Parent))
                {
                    aInfo = aInfo.Parent;
                }
            }
            mName = aInfo.NativeName;
        }

        public int LocaleId
        {
            get
            {
                return mLocaleId;
            }
        }

        public override string ToString()
        {
            return mName;
        }

    } // LocaleTag_t
} // bi
