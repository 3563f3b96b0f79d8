/*
 * Holds the criteria of an address search: a search kind, a street number and six native
 * components (two streets, city, state, postal code and country). The constructor allocates and
 * constructs each component and wraps it in a handle that this filter disposes. Each setter writes
 * into its component and then raises the matching change event. The getters return the component
 * pointers for direct use. Dispose(true) releases the handles in the reverse order of their
 * creation.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NativeInterop;

namespace bc
{
    unsafe internal class AddressFindFilter_t : FindFilter_t, IDisposable
    {
        /// <summary>
        /// Search kinds, numbered 0, 1 and 2 in declaration order; Type stores one of them, but the
        /// base search type stays eAddress.
        /// </summary>
        public enum AddressFindType_t
        {
            eAddress,
            eIntersection,
            ePostalCode

        }

        #region Events
        public event EventHandler TypeChanged;
        /// <summary>
        /// Lets derived classes raise TypeChanged with any sender and arguments; nothing happens
        /// when no handler is attached.
        /// </summary>
        protected void raise_TypeChanged(object value0, EventArgs value1)
        {
            TypeChanged?.Invoke(value0, value1);
        }
        public event EventHandler StreetNumberChanged;
        protected void raise_StreetNumberChanged(object value0, EventArgs value1)
        {
            StreetNumberChanged?.Invoke(value0, value1);
        }
        public event EventHandler StreetChanged;
        protected void raise_StreetChanged(object value0, EventArgs value1)
        {
            StreetChanged?.Invoke(value0, value1);
        }
        public event EventHandler Street2Changed;
        protected void raise_Street2Changed(object value0, EventArgs value1)
        {
            Street2Changed?.Invoke(value0, value1);
        }
        public event EventHandler CityChanged;
        protected void raise_CityChanged(object value0, EventArgs value1)
        {
            CityChanged?.Invoke(value0, value1);
        }
        public event EventHandler StateChanged;
        protected void raise_StateChanged(object value0, EventArgs value1)
        {
            StateChanged?.Invoke(value0, value1);
        }
        public event EventHandler PostCodeChanged;
        protected void raise_PostCodeChanged(object value0, EventArgs value1)
        {
            PostCodeChanged?.Invoke(value0, value1);
        }
        public event EventHandler CountryChanged;
        protected void raise_CountryChanged(object value0, EventArgs value1)
        {
            CountryChanged?.Invoke(value0, value1);
        }
        #endregion

        #region Members
        private AddressFindType_t mType;
        private string mStreetNumber;
        /// <summary>
        /// Each handle below is created once in the constructor and disposed in Dispose(true); the
        /// fields are readonly, so the setters change component contents, never the handles.
        /// </summary>
        private readonly StreetHandle mStreet;
        private readonly StreetHandle mStreet2;
        private readonly ComponentHandle mCity;
        private readonly ComponentHandle mState;
        private readonly PostalCodeComponentHandle mPostalCode;
        private readonly ComponentHandle mCountry;
        #endregion

        #region Interface
        /// <summary>
        /// An address search of the given kind, with no street number and empty components.
        /// </summary>
        public AddressFindFilter_t(AddressFindType_t aType)
            : base(SearchType_t.eAddress)
        {
            // The base is given eAddress whatever aType is, so SearchType reads eAddress for
            // intersection and postal code searches too.
            mType = aType;
            mStreetNumber = string.Empty;
            // Each component is built by allocating raw native memory with @new and constructing
            // into it; the street components take 49 bytes, the plain components 48 and the postal
            // code component 57.
            mStreet = new StreetHandle(global::Module1.ConstructStreetComponent((Native.AddressFindStreetComponent_t*)global::Module1.@new(49u)));
            mStreet2 = new StreetHandle(global::Module1.ConstructStreetComponent((Native.AddressFindStreetComponent_t*)global::Module1.@new(49u)));
            mCity = new ComponentHandle(global::Module1.ConstructComponent((Native.AddressFindComponentBase_t*)global::Module1.@new(48u)));
            mState = new ComponentHandle(global::Module1.ConstructComponent((Native.AddressFindComponentBase_t*)global::Module1.@new(48u)));
            mPostalCode = new PostalCodeComponentHandle(global::Module1.ConstructPostalCodeComponent((Native.AddressFindPostalCodeComponent_t*)global::Module1.@new(57u)));
            mCountry = new ComponentHandle(global::Module1.ConstructComponent((Native.AddressFindComponentBase_t*)global::Module1.@new(48u)));
        }

        public AddressFindType_t Type
        {
            get
            {
                return mType;
            }
            set
            {
                // The event fires on every assignment, even when the new value equals the old one.
                mType = value;
                this.TypeChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public string StreetNumber
        {
            get
            {
                return mStreetNumber;
            }
            set
            {
                // Null is stored as given; only the constructor guarantees an empty, non-null
                // string.
                mStreetNumber = value;
                this.StreetNumberChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        public void Street(Native.AddressFindStreetComponent_t* aStreet)
        {
            // The caller's component is passed only as the source of CopyStreetComponent, with
            // this filter's own street component as the target; StreetChanged fires after that
            // call returns.
            global::Module1.CopyStreetComponent(StreetHandle.op_PointerDereference(mStreet), aStreet);
            this.StreetChanged?.Invoke(this, EventArgs.Empty);
        }

        public Native.AddressFindStreetComponent_t* Street()
        {
            // Changes made through the returned pointer raise no StreetChanged, since only the
            // setter raises it.
            return StreetHandle.op_PointerDereference(mStreet);
        }

        public void Street2(Native.AddressFindStreetComponent_t* aStreet2)
        {
            // Works the same as Street, but on the second street component, and raises
            // Street2Changed.
            global::Module1.CopyStreetComponent(StreetHandle.op_PointerDereference(mStreet2), aStreet2);
            this.Street2Changed?.Invoke(this, EventArgs.Empty);
        }

        public Native.AddressFindStreetComponent_t* Street2()
        {
            return StreetHandle.op_PointerDereference(mStreet2);
        }

        public void City(Native.AddressFindComponentBase_t* aCity)
        {
            Native.AddressFindComponentBase_t* p = ComponentHandle.op_PointerDereference(mCity);
            // Updates the two strings at byte offsets 0 and 24 of the component one at a time, so
            // aCity must have the same layout. CityChanged fires whether or not
            // AssignStringIfDifferent changes anything.
            global::Module1.AssignStringIfDifferent((Standard.NativeString*)p, (Standard.NativeString*)aCity);
            global::Module1.AssignStringIfDifferent((Standard.NativeString*)((byte*)p + 24), (Standard.NativeString*)((byte*)aCity + 24));
            this.CityChanged?.Invoke(this, EventArgs.Empty);
        }

        public Native.AddressFindComponentBase_t* City()
        {
            return ComponentHandle.op_PointerDereference(mCity);
        }

        public void State(Native.AddressFindComponentBase_t* aState)
        {
            Native.AddressFindComponentBase_t* p = ComponentHandle.op_PointerDereference(mState);
            // Applies the same two-string update as City to the state component.
            global::Module1.AssignStringIfDifferent((Standard.NativeString*)p, (Standard.NativeString*)aState);
            global::Module1.AssignStringIfDifferent((Standard.NativeString*)((byte*)p + 24), (Standard.NativeString*)((byte*)aState + 24));
            this.StateChanged?.Invoke(this, EventArgs.Empty);
        }

        public Native.AddressFindComponentBase_t* State()
        {
            return ComponentHandle.op_PointerDereference(mState);
        }

        public void PostalCode(Native.AddressFindPostalCodeComponent_t* aPostalCode)
        {
            // Passes the owned postal code component and aPostalCode to CopyPostalCodeComponent,
            // then raises PostCodeChanged.
            global::Module1.CopyPostalCodeComponent(PostalCodeComponentHandle.op_PointerDereference(mPostalCode), aPostalCode);
            this.PostCodeChanged?.Invoke(this, EventArgs.Empty);
        }

        public Native.AddressFindPostalCodeComponent_t* PostalCode()
        {
            return PostalCodeComponentHandle.op_PointerDereference(mPostalCode);
        }

        public void Country(Native.AddressFindComponentBase_t* aCountry)
        {
            Native.AddressFindComponentBase_t* p = ComponentHandle.op_PointerDereference(mCountry);
            global::Module1.AssignStringIfDifferent((Standard.NativeString*)p, (Standard.NativeString*)aCountry);
            // Applies the same two-string update as City to the country component, before
            // CountryChanged is raised.
            global::Module1.AssignStringIfDifferent((Standard.NativeString*)((byte*)p + 24), (Standard.NativeString*)((byte*)aCountry + 24));
            this.CountryChanged?.Invoke(this, EventArgs.Empty);
        }

        public Native.AddressFindComponentBase_t* Country()
        {
            return ComponentHandle.op_PointerDereference(mCountry);
        }
        #endregion

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // When disposing is false, this method releases nothing.
            if (disposing)
            {
                try
                {
                    // The nested finally blocks make every handle's Dispose run even if an earlier
                    // one throws, in reverse order of creation. When several throw, the last
                    // exception wins: a throw from mCountry followed by one from mStreet surfaces
                    // as mStreet's.
                    this.mCountry.Dispose();
                }
                finally
                {
                    try
                    {
                        this.mPostalCode.Dispose();
                    }
                    finally
                    {
                        try
                        {
                            this.mState.Dispose();
                        }
                        finally
                        {
                            try
                            {
                                this.mCity.Dispose();
                            }
                            finally
                            {
                                try
                                {
                                    this.mStreet2.Dispose();
                                }
                                finally
                                {
                                    this.mStreet.Dispose();
                                }
                            }
                        }
                    }
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Not reached when a handle's Dispose throws, which leaves finalization registered.
            GC.SuppressFinalize(this);
        }
    }
}
