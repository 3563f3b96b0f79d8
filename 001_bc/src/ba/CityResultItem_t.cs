/*
 * Wraps one city search result held as native strings for city, state and country, plus a locale
 * wrapper. Name formats the three strings into one display text and caches it. Two results are
 * equal exactly when CompareTo returns zero, and hashing uses the formatted Name. Dispose releases
 * all four wrappers.
 */
using System;
using clr;

namespace ba
{
   partial class CityResultItem_t : IComparable<CityResultItem_t>, IEquatable<CityResultItem_t>, IDisposable
   {
   private string mName;
   private readonly arx mCity;
   private readonly arx mState;
   private readonly arx mCountry;
   private readonly bco mLocale;
   public override bool Equals(object aOther)
   {
   var other = aOther as CityResultItem_t;
   if (other == null)
      return false;
   return CompareTo(other)==0;
   }
   public virtual bool Equals(CityResultItem_t aOther)
   {
   if (aOther == null)
      return false;
   return CompareTo(aOther)==0;
   }
   /// <summary>
   /// Reading Name here builds and caches the formatted string on the first hash if it is not yet
   /// set.
   /// </summary>
   public override int GetHashCode()
   {
   return Name.GetHashCode();
   }
   public unsafe string Name
   {
   get {
      // The name is formatted on first use and cached. An empty formatting result is not kept, so
      // it is rebuilt on every read.
      if (string.IsNullOrEmpty(mName))
         mName = Module1.FormatCityName(Module1.ToManagedStringOrNull(arx.op_PointerDereference(mCity)), Module1.ToManagedStringOrNull(arx.op_PointerDereference(mState)), Module1.ToManagedStringOrNull(arx.op_PointerDereference(mCountry)));
      return mName;
      }
   }
   public unsafe std.ha* City
   {
   get {
      return arx.op_PointerDereference(mCity);
      }
   }
   public unsafe std.ha* State
   {
   get {
      return arx.op_PointerDereference(mState);
      }
   }
   public unsafe std.ha* Country
   {
   get {
      return arx.op_PointerDereference(mCountry);
      }
   }
   public void Destroy()
   {
   }
   /// <summary>
   /// Disposes mLocale, mCountry, mState and then mCity, each in its own finally, so later wrappers
   /// are still released if an earlier Dispose throws.
   /// </summary>
   protected virtual void Dispose(bool aDisposing)
   {
   if (aDisposing)
      {
   try
      {
   Destroy();
      }
   finally
      {
   try
         {
         mLocale.Dispose();
         }
      finally
         {
      try
            {
            mCountry.Dispose();
            }
         finally
            {
         try
               {
               mState.Dispose();
               }
            finally
               {
            try
                  {
                  mCity.Dispose();
                  }
               finally
                  {
                  }
               }
            }
         }
      }
      }
   }
   
   public void Dispose()
   {
   Dispose(true);
   GC.SuppressFinalize(this);
   }
   }
}
