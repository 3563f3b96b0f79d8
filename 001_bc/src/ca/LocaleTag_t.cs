/*
 * Holds a culture's name, such as "en-US", returned by Name. ToString shows the culture's native
 * name, such as "English (United States)".
 */
using System.Globalization;

namespace ca
{
   class LocaleTag_t
   {
   private string mCultureName = string.Empty;
   private string mDisplayName = string.Empty;
   public LocaleTag_t(CultureInfo aInfo)
   {
   mCultureName = aInfo.Name;
   mDisplayName = aInfo.NativeName;
   }
   public string Name
   {
   get {
      return mCultureName;
      }
   }
   public override string ToString()
   {
   return mDisplayName;
   }
   }
}
