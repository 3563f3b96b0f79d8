/*
 * Represents one city search result as native city, state and country strings plus a locale. Items
 * sort and count as equal by those three strings in that order, using locale-aware comparison. The
 * display Name is formatted from the same strings on first use and then cached. Dispose releases
 * all four native wrappers.
 */
using System;

namespace bo
{
    class CityResultItem_t : IComparable<CityResultItem_t>, IEquatable<CityResultItem_t>, IDisposable
    {
        private string mName;
        private readonly clr.akh mCity = new clr.akh();
        private readonly clr.akh mState = new clr.akh();
        private readonly clr.akh mCountry = new clr.akh();
        private readonly clr.bjp mLocale = new clr.bjp();

        /// <summary>
        /// Compares City first, then State, then Country, and stops at the first nonzero result.
        /// All three comparisons use this item's locale, not the locale of aOther.
        /// </summary>
        public virtual unsafe int CompareTo(CityResultItem_t aOther)
        {
            int CompareResult = Module1.CompareByLocale(City, aOther.City, clr.bjp.op_PointerDereference(mLocale));
            if (CompareResult == 0)
            {
                CompareResult = Module1.CompareByLocale(State, aOther.State, clr.bjp.op_PointerDereference(mLocale));
                if (CompareResult == 0)
                {
                    CompareResult = Module1.CompareByLocale(Country, aOther.Country, clr.bjp.op_PointerDereference(mLocale));
                }
            }

            return CompareResult;
        }
        /// <summary>
        /// Null or an object of another type is never equal; otherwise equality means CompareTo
        /// returns zero.
        /// </summary>
        public override bool Equals(object aOther)
        {
            CityResultItem_t Other = null;

            Other = aOther as CityResultItem_t;
            return Other != null && CompareTo(Other) == 0;
        }
        public virtual bool Equals(CityResultItem_t aOther)
        {
            return aOther != null && CompareTo(aOther) == 0;
        }
        /// <summary>
        /// Hashes the formatted Name, which is built from the same three strings that CompareTo
        /// reads.
        /// </summary>
        public override int GetHashCode()
        {
            int Hash = Name.GetHashCode();
            return Hash;
        }

        #region Accessors

        public unsafe string Name
        {
            get
            {
                // The formatted name is cached after the first read; if formatting gives null or
                // empty, it is rebuilt on the next read.
                if (String.IsNullOrEmpty(mName))
                {
                    mName = Module1.FormatCityName(Module1.ToManagedStringOrNull(clr.akh.op_PointerDereference(mCity)), Module1.ToManagedStringOrNull(clr.akh.op_PointerDereference(mState)), Module1.ToManagedStringOrNull(clr.akh.op_PointerDereference(mCountry)));
                }
                return mName;
            }
        }
        /// <summary>
        /// Returns the pointer held by a wrapper that Dispose releases.
        /// </summary>
        public unsafe std.fu* City
        {
            get
            {
                return clr.akh.op_PointerDereference(mCity);
            }
        }
        public unsafe std.fu* State
        {
            get
            {
                return clr.akh.op_PointerDereference(mState);
            }
        }
        public unsafe std.fu* Country
        {
            get
            {
                return clr.akh.op_PointerDereference(mCountry);
            }
        }
        #endregion

        #region IDisposable Members

        public void OnDispose()
        {
        }

        /// <summary>
        /// Releases the wrappers in reverse order of declaration: locale, country, state, then
        /// city. Each step sits in a finally, so an exception from one step still lets the
        /// remaining wrappers be disposed.
        /// </summary>
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                try
                {
                    OnDispose();
                }
                finally
                {
                    try
                    {
                        ((IDisposable)mLocale).Dispose();
                    }
                    finally
                    {
                        try
                        {
                            ((IDisposable)mCountry).Dispose();
                        }
                        finally
                        {
                            try
                            {
                                ((IDisposable)mState).Dispose();
                            }
                            finally
                            {
                                ((IDisposable)mCity).Dispose();
                            }
                        }
                    }
                }
            }
        }
        public void Dispose()
        {
            this.Dispose(true);
            System.GC.SuppressFinalize(this);
        }

        #endregion
    }

}
