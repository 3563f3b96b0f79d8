using System;
using System.Runtime.ExceptionServices;
using Globals = Module1;

namespace BaseCamp.Infrastructure {
// Begin class CityResultItem_t
  internal partial class CityResultItem_t : IComparable<CityResultItem_t>, IEquatable<CityResultItem_t>, IDisposable {
// Begin field String CityResultItem_t::mName
    private string mName;
// End field String CityResultItem_t::mName

// Begin field ProtectedString_t CityResultItem_t::mCity
    private readonly clr.ProtectedStringPtr_t mCity;
// End field ProtectedString_t CityResultItem_t::mCity

// Begin field ProtectedString_t CityResultItem_t::mState
    private readonly clr.ProtectedStringPtr_t mState;
// End field ProtectedString_t CityResultItem_t::mState

// Begin field ProtectedString_t CityResultItem_t::mCountry
    private readonly clr.ProtectedStringPtr_t mCountry;
// End field ProtectedString_t CityResultItem_t::mCountry

// Begin field Locale_t CityResultItem_t::mLocale
    private readonly clr.LocalePtr_t mLocale;
// End field Locale_t CityResultItem_t::mLocale

// Begin method CityResultItem_t::CompareTo
    public virtual unsafe int CompareTo(CityResultItem_t aOther)
    {
      // Ordered by city, then state, then country, compared under this item's own locale.
      int result = Module1.CompareByLocale(City, aOther.City, clr.LocalePtr_t.op_PointerDereference(mLocale));
      if (result == 0) {
        result = Module1.CompareByLocale(State, aOther.State, clr.LocalePtr_t.op_PointerDereference(mLocale));
        if (result == 0) {
          result = Module1.CompareByLocale(Country, aOther.Country, clr.LocalePtr_t.op_PointerDereference(mLocale));
        }
      }
      return result;
    }
// End method CityResultItem_t::CompareTo

// Begin method CityResultItem_t::Equals
    public override bool Equals(object aOther)
    {
      // Equality follows CompareTo, so any two items that compare as zero are equal.
      CityResultItem_t item = aOther as CityResultItem_t;
      if (item == null) {
        return false;
      }
      return CompareTo(item) == 0;
    }
// End method CityResultItem_t::Equals

// Begin method CityResultItem_t::Equals
    public virtual bool Equals(CityResultItem_t aOther)
    {
      if (aOther == null) {
        return false;
      }
      else {
        return CompareTo(aOther) == 0;
      }
    }
// End method CityResultItem_t::Equals

// Begin method CityResultItem_t::GetHashCode
    public override int GetHashCode()
    {
      // The hash uses the formatted Name, so it matches Equals only while equal items also have
      // equal names.
      return Name.GetHashCode();
    }
// End method CityResultItem_t::GetHashCode

// Begin property CityResultItem_t::Name
    public unsafe string Name
    {
      get
      {
        // The formatted name is built once and cached; an empty result is rebuilt on every call.
        if (string.IsNullOrEmpty(mName)) {
          mName = Globals.FormatCityName(Globals.ToManagedString(clr.ProtectedStringPtr_t.op_PointerDereference(mCity)), Globals.ToManagedString(clr.ProtectedStringPtr_t.op_PointerDereference(mState)), Globals.ToManagedString(clr.ProtectedStringPtr_t.op_PointerDereference(mCountry)));
        }
        return mName;
      }
    }
// End property CityResultItem_t::Name

// Begin property CityResultItem_t::City
    public unsafe std.basic_string * City
    {
      // Returns the native string held by mCity; it is only valid until this item is disposed.
      get
      { return clr.ProtectedStringPtr_t.op_PointerDereference(mCity); }
    }
// End property CityResultItem_t::City

// Begin property CityResultItem_t::State
    public unsafe std.basic_string * State
    {
      get
      { return clr.ProtectedStringPtr_t.op_PointerDereference(mState); }
    }
// End property CityResultItem_t::State

// Begin property CityResultItem_t::Country
    public unsafe std.basic_string * Country
    {
      get
      { return clr.ProtectedStringPtr_t.op_PointerDereference(mCountry); }
    }
// End property CityResultItem_t::Country

// Begin method CityResultItem_t::Release
    public void Release()
    {
    }
// End method CityResultItem_t::Release

// Begin method CityResultItem_t::Dispose
    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool aDisposing)
    {
      // The nested finally blocks release every native pointer, last one first, even if an earlier
      // Dispose throws.
      if (aDisposing) {
        try {
          ((IDisposable)mLocale).Dispose();
        } finally {
          try {
            ((IDisposable)mCountry).Dispose();
          } finally {
            try {
              ((IDisposable)mState).Dispose();
            } finally {
              ((IDisposable)mCity).Dispose();
            }
          }
        }
      }
    }
// End method CityResultItem_t::Dispose

// Begin method CityResultItem_t::Dispose
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
// End method CityResultItem_t::Dispose

  }
// End class CityResultItem_t
} //end of namespace BaseCamp.Infrastructure
