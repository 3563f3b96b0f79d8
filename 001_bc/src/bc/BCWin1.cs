/*
 * Models entries of a find list. A base result holds a native result handle, a relevance score, a
 * rank with change notification and an optional image, and two derived kinds build on it. Results
 * order by relevance through both CompareTo overloads, and the rank setter raises
 * ResultRankChanged only when the rank changes. Disposal runs from the most derived class down:
 * each class drops its own pieces inside a try and calls its base in the finally. The base ends by
 * disposing the native handle.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using NativeInterop;

namespace bc
{
    internal partial class FindResult_t : IComparable, IComparable<FindResult_t>, IDisposable
    {
        /// <summary>
        /// Backing list for ResultRankChanged; null while nobody listens.
        /// </summary>
        private EventHandler mResultRankChangedHandler;
        /// <summary>
        /// Handle to the native result that IsValid and NativeResult read; Dispose(true) disposes
        /// it last.
        /// </summary>
        private readonly NativeResultHandle mResult;
        private ResultType_t mResultType;
        private System.Drawing.Image mImage;
        /// <summary>
        /// Sort key. A higher relevance compares greater, so an ascending sort puts the most
        /// relevant result last.
        /// </summary>
        private double mRelevance;
        private int mResultRank;

        public event EventHandler ResultRankChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                this.mResultRankChangedHandler = (EventHandler) Delegate.Combine(this.mResultRankChangedHandler, value);
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                this.mResultRankChangedHandler = (EventHandler) Delegate.Remove(this.mResultRankChangedHandler, value);
            }
        }

        /// <summary>
        /// Non-generic compare. Anything that is not a FindResult_t, including null, throws
        /// ArgumentException instead of being ordered.
        /// </summary>
        public virtual int CompareTo(object aObj)
        {
            FindResult_t result = aObj as FindResult_t;
            if (result == null)
            {
                throw new ArgumentException("Object is not a FindResult_t");
            }
            return this.CompareTo(result);
        }

        /// <summary>
        /// Results order by relevance; the derived results break ties their own way.
        /// </summary>
        public virtual int CompareTo(FindResult_t aResult)
        {
            // Uses double.CompareTo: relevance 0.8 against 0.5 gives a positive result, and NaN
            // orders before every number. A null aResult throws NullReferenceException.
            return this.Relevance.CompareTo(aResult.Relevance);
        }

        /// <summary>
        /// A plain result has no properties balloon; the derived results that have one show and
        /// hide it.
        /// </summary>
        public virtual bool HasProperties
        {
            get
            {
                return false;
            }
        }

        public virtual void DisplayProperties()
        {
        }

        public virtual void HideProperties()
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsValid()
        {
            // True while the handle holds a non-null native pointer.
            return this.mResult.Get() != null;
        }

        /// <summary>
        /// The native result, for the derived results that read their own fields from it and for
        /// the map outline of the selected result.
        /// </summary>
        protected internal unsafe fnd.ResultIntf_t* NativeResult
        {
            get
            {
                return this.mResult.Get();
            }
        }

        public ResultType_t ResultType
        {
            get
            {
                return this.mResultType;
            }
        }

        public System.Drawing.Image Image
        {
            get
            {
                return this.mImage;
            }
        }

        public bool HasImage
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mImage != null;
            }
        }

        public int MaxSymbolHeight
        {
            get
            {
                // Always 16 for every result, since the property is not virtual.
                return 0x10;
            }
        }

        public double Relevance
        {
            get
            {
                return this.mRelevance;
            }
            set
            {
                // Stored without notification, unlike ResultRank, so changing it after a sort does
                // not reorder an existing list.
                this.mRelevance = value;
            }
        }

        public int ResultRank
        {
            get
            {
                return this.mResultRank;
            }
            set
            {
                // Only a real change stores the rank and raises ResultRankChanged, with this
                // result as sender and empty arguments.
                if (this.mResultRank != value)
                {
                    EventHandler handler;
                    this.mResultRank = value;
                    EventArgs e = EventArgs.Empty;
                    handler = this.mResultRankChangedHandler;
                    if (handler != null)
                    {
                        handler(this, e);
                    }
                }
            }
        }

        protected void OnResultRankChanged(EventArgs e)
        {
            // Copies the delegate to a local so a concurrent removal cannot null it between the
            // check and the call.
            EventHandler handler = this.mResultRankChangedHandler;
            if (handler != null)
            {
                handler(this, e);
            }
        }

        protected void UpdateImage(System.Drawing.Image aImage)
        {
            // Stores only the reference; the result neither copies nor disposes the image.
            this.mImage = aImage;
        }

        /// <summary>
        /// The image is lent by whoever set it (a result that owns one holds it apart), so the
        /// result only drops it.
        /// </summary>
        private void ztg()
        {
            this.mImage = null;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
        {
            // The image reference is dropped first, then the finally disposes the native handle
            // even if that step throws. A call with false releases nothing here.
            if (aDisposing)
            {
                try
                {
                    this.ztg();
                }
                finally
                {
                    ((IDisposable) this.mResult).Dispose();
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }

    internal partial class GpiFileDataResult_t : FindResult_t
    {
        private List<string> mLinks;
        private PositionTag_t mPosition;
        /// <summary>
        /// Disposed after the base Dispose, so by then the base has already dropped its image
        /// reference.
        /// </summary>
        private readonly ImageHandle mImageOwner;
        private string mStreet;
        private string mCity;
        private string mState;
        private string mPostal;
        private string mCountry;
        private string mPhone;
        private string mPhone2;
        private string mFax;
        private string mEmail;
        private string mHomepage;
        private string mExtraInfo;

        public string Street { get { return this.mStreet; } }
        public string City { get { return this.mCity; } }
        public string State { get { return this.mState; } }
        public string Postal { get { return this.mPostal; } }
        public string Country { get { return this.mCountry; } }
        public string Phone { get { return this.mPhone; } }
        public string Phone2 { get { return this.mPhone2; } }
        public string Fax { get { return this.mFax; } }
        public string Email { get { return this.mEmail; } }
        public string Homepage { get { return this.mHomepage; } }
        public string ExtraInfo { get { return this.mExtraInfo; } }

        /// <summary>
        /// Lets go of the managed pieces the result holds: its position and links.
        /// </summary>
        private void ztj()
        {
            if (this.mPosition != null)
            {
                this.mPosition.Dispose();
                this.mPosition = null;
            }
            this.mLinks = null;
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
        {
            // Order: ztj releases the position and links, then the base drops the image and the
            // native handle, then mImageOwner is disposed. The nested finally blocks make each
            // later step run even if an earlier one throws.
            if (aDisposing)
            {
                try
                {
                    this.ztj();
                }
                finally
                {
                    try
                    {
                        base.Dispose(true);
                    }
                    finally
                    {
                        ((IDisposable) this.mImageOwner).Dispose();
                    }
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        public override unsafe void HideProperties()
        {
            Module1.ygt(Module1.ygs());
        }

        public PositionTag_t PositionTag
        {
            get
            {
                return this.mPosition;
            }
        }

        public List<string> Links
        {
            get
            {
                return this.mLinks;
            }
        }

        public bool HasContactInfo
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // True if any of the eleven contact strings is non-empty; all null or empty gives
                // false. For example, a result with only Email set yields true.
                return !string.IsNullOrEmpty(this.Street) || !string.IsNullOrEmpty(this.City) || !string.IsNullOrEmpty(this.State) || !string.IsNullOrEmpty(this.Postal) || !string.IsNullOrEmpty(this.Country) || !string.IsNullOrEmpty(this.Phone) || !string.IsNullOrEmpty(this.Phone2) || !string.IsNullOrEmpty(this.Fax) || !string.IsNullOrEmpty(this.Email) || !string.IsNullOrEmpty(this.Homepage) || !string.IsNullOrEmpty(this.ExtraInfo);
            }
        }
    }

    internal partial class MapResult_t : FindResult_t
    {
        /// <summary>
        /// A map result holds nothing of its own beyond what the base result releases.
        /// </summary>
        private void ztk()
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing)
        {
            // Same try/finally shape as the other results: ztk runs, and the base then always
            // releases the image and native handle.
            if (aDisposing)
            {
                try
                {
                    this.ztk();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }
    }
}
