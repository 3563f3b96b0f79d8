/*
 * Pairs a culture's name, exposed as Name, with its native display name, which ToString returns so
 * each language is listed in its own language.
 */
namespace cd {
    using System.Globalization;

    internal class LocaleTag_t {
        private string mCultureName = string.Empty;
        private string mDisplayName = string.Empty;

        public LocaleTag_t(CultureInfo aInfo) {
            mCultureName = aInfo.Name;
            mDisplayName = aInfo.NativeName;
        }

        public string Name {
            get {
                return mCultureName;
            }
        }
        public override string ToString() {
            return mDisplayName;
        }
    }
}
