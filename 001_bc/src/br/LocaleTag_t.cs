using System.Globalization;

namespace br
{
    /// <summary>
    /// Contains the locale for a particular language CultureInfo
    /// </summary>
    class LocaleTag_t
    {
        private int mLocaleId;
        private string mName;

        /// <summary>
        /// Stores the culture's LCID and a display name, usually that of its neutral parent
        /// culture.
        /// </summary>
        public LocaleTag_t(CultureInfo aInfo)
        {
            mLocaleId = aInfo.LCID;
            mName = null;
            // LCIDs 1046 and 2070 keep their specific name. Every other culture walks up to its
            // neutral parent, so for example en-US is shown as English.
            if (mLocaleId != 1046 && mLocaleId != 2070)
            {
                // Stops at the first neutral culture, or at the invariant culture, which is its
                // own parent.
                while (!aInfo.IsNeutralCulture && !aInfo.Equals(CultureInfo.InvariantCulture))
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
            string name = mName;
            return name;
        }

    }

}
