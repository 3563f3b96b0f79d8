/*
 * Keeps one managed tag per KML overlay, keyed by the name read from the overlay's native id, and
 * mirrors that overlay's fields for the UI. Overlay builds a tag on first lookup from the selected
 * group's display database, loading its fields while saves are held off. Setters and the progress
 * handler raise change events, and each On... method calls SaveInternal before listeners run, so a
 * pending edit reaches the native overlay first. The tag owns its id handle and releases it in
 * Dispose.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using Cli.Infrastructure;
using NativeInterop;
using gdb;
namespace bc
{
	internal partial class KmlOverlayTag_t : Named_t, IDisposable
	{
		private EventHandler mDownloadChanged;

		private KmlOverlayTag_t.ProgressHandler_t mProgressChanged;

		private EventHandler mDrawOrderChanged;

		public event EventHandler DownloadChanged
		{
			add
			{
			    mDownloadChanged = Delegate.Combine(mDownloadChanged, value) as EventHandler;
			}
			remove
			{
			    mDownloadChanged = Delegate.Remove(mDownloadChanged, value) as EventHandler;
			}
		}

        /// <summary>
        /// The field is read once into a local, so the null check and the call use the same
        /// delegate.
        /// </summary>
        protected void raise_DownloadChanged(Object value0, EventArgs value1)
        {
            EventHandler a = mDownloadChanged;
            if (a != null)
                a(value0, value1);
        }

        public event ProgressHandler_t ProgressChanged
		{
			add
			{
			    mProgressChanged = Delegate.Combine(mProgressChanged, value) as ProgressHandler_t;
			}
			remove
			{
			    mProgressChanged = Delegate.Remove(mProgressChanged, value) as ProgressHandler_t;
			}
		}

        protected unsafe void raise_ProgressChanged(KmlGroundOverlayId_t* value0)
        {
            ProgressHandler_t a = mProgressChanged;
            if (a != null)
                a(value0);
        }

	    public event EventHandler DrawOrderChanged
		{
			add
			{
			    mDrawOrderChanged = Delegate.Combine(mDrawOrderChanged, value) as EventHandler;
			}
			remove
			{
			    mDrawOrderChanged = Delegate.Remove(mDrawOrderChanged, value) as EventHandler;
			}
		}

        protected void raise_DrawOrderChanged(Object value0, EventArgs value1)
	    {
	        EventHandler a = mDrawOrderChanged;
	        if (a != null)
	            a(value0, value1);
	    }

	    /// <summary>
	    /// A new tag starts in eDownloadQueued, the first member and the field's default, unless
	    /// LoadKmlOverlayTag sets another state.
	    /// </summary>
	    private enum DownloadState_t
		{
			eDownloadQueued,
			eDownloadStarted,
			eDownloadCompleted,
			eDownloadCancelled
		}

	    public unsafe delegate void ProgressHandler_t(KmlGroundOverlayId_t* aGroundOverlayId);

	    private readonly KmlOverlayDataIdHandle mKmlOverlayId;

	    private string mName;

	    private string mDownloadDateString;

	    private Int32 mGroundOverlayCount;

	    private Boolean mEnabled;

	    private KmlOverlayTag_t.DownloadState_t mDownloadState;

	    private Boolean mHasChanged;

	    /// <summary>
	    /// True only while the constructor loads fields, so SaveInternal writes nothing during that
	    /// load.
	    /// </summary>
	    private Boolean mReceivingUpdate;

	    private Int32 mProgress;

	    private Boolean mHasDownloadableContent;

	    private Int32 mDrawOrder;

	    private Int64 mHighestResolution;

	    private Int64 mMaxFileSize;

	    private Int32 mImageCount;

		/// <summary>
		/// Static, so every lookup shares one tag per key. It is created by the static constructor.
		/// </summary>
		private static Dictionary<String, KmlOverlayTag_t> mTagMap;

		/// <summary>
		/// The shared tag of the overlay whose id names it, made and kept in the map on first use.
		/// Null when the selected group's database holds no such overlay.
		/// </summary>
		public static unsafe KmlOverlayTag_t Overlay(KmlOverlayDataId_t* aId)
		{
			// The key is the native string at a fixed offset inside the id. The constructor reads
			// the same string into mName, so the key equals the tag's initial Name. A later rename
			// changes mName but not the key.
			string key = Module1.ToManagedString((Standard.NativeString*)((byte*)aId + 28));
			KmlOverlayTag_t tag;
			if (!mTagMap.TryGetValue(key, out tag))
			{
				KmlOverlayData_t* overlay = Module1.FindKmlOverlayData(Module1.GetSelection().DisplayDatabase(), aId);
				// A miss in both the map and the database returns null and caches nothing.
				if (overlay == null) return null;
				tag = new KmlOverlayTag_t(aId, overlay);
				// The tag is stored only after the constructor returns, so a failed load leaves no
				// entry.
				mTagMap[key] = tag;
			}
			return tag;
		}

		public static unsafe KmlOverlayTag_t Overlay(string aKey)
		{
			KmlOverlayTag_t tag;
			// Checks the cache first. On a miss, the id is found by key and the pointer overload
			// recomputes the key from it.
			if (mTagMap.TryGetValue(aKey, out tag)) return tag;
			KmlOverlayDataId_t* id = Module1.FindKmlOverlayDataId(Module1.GetSelection().DisplayDatabase(), aKey);
			return id == null ? null : Overlay(id);
		}

		private unsafe KmlOverlayTag_t(KmlOverlayDataId_t* aId, KmlOverlayData_t* aOverlay)
		{
			mKmlOverlayId = new KmlOverlayDataIdHandle(aId);
			mName = Module1.ToManagedString((Standard.NativeString*)((byte*)aId + 28));
			mDownloadDateString = string.Empty;
			// Set before the load and cleared in finally, so saves are suppressed even if
			// LoadKmlOverlayTag throws, and are enabled afterwards.
			mReceivingUpdate = true;
			try
			{
				Module1.LoadKmlOverlayTag(this, aId, aOverlay);
			}
			finally
			{
				mReceivingUpdate = false;
			}
		}

		/// <summary>
		/// An edit made here is written back to the native overlay; values being loaded are not.
		/// </summary>
		private unsafe void SaveInternal()
		{
			if (mHasChanged && !mReceivingUpdate)
			{
				Module1.SaveKmlOverlayTag(this, KmlOverlayDataIdHandle.op_PointerDereference(mKmlOverlayId));
				// Cleared after the write, so later On... calls save nothing until mHasChanged is
				// set again.
				mHasChanged = false;
			}
		}

		/// <summary>
		/// Hands the shared map to Collections.Erase. HandleKmlOverlayDatasCleared does the same.
		/// </summary>
		public static void Flush()
		{
			Collections.Erase<String, KmlOverlayTag_t>(mTagMap);
		}

		public Boolean IsDownloadQueued()
		{
			return this.mDownloadState == KmlOverlayTag_t.DownloadState_t.eDownloadQueued;
		}

		public Boolean IsDownloadCancelled()
		{
			return this.mDownloadState == KmlOverlayTag_t.DownloadState_t.eDownloadCancelled;
		}

		public Boolean IsDownloadStarted()
		{
			return this.mDownloadState == KmlOverlayTag_t.DownloadState_t.eDownloadStarted;
		}

		public Boolean IsDownloadCompleted()
		{
			return this.mDownloadState == KmlOverlayTag_t.DownloadState_t.eDownloadCompleted;
		}

		public override string Name
		{
			get
			{
				return this.mName;
			}
			set
			{
				// The value must be non-null for Trim. Trimmed forms are compared: with mName
				// "Trail " and value " Trail", both give "Trail", so nothing changes and no event
				// fires.
				string text = value.Trim();
				if (this.mName.Trim() != text)
				{
					this.mName = text;
					this.OnNameChanged(EventArgs.Empty);
				}
			}
		}

		public string DownloadDateString
		{
			get
			{
				return this.mDownloadDateString;
			}
		}

		public int GroundOverlayCount
		{
			get
			{
				return this.mGroundOverlayCount;
			}
		}

		public Boolean HasDownloadableContent
		{
			get
			{
				return this.mHasDownloadableContent;
			}
		}
		public int Progress
		{
			get
			{
				return this.mProgress;
			}
		}

		public int DrawOrder
		{
			get
			{
				return this.mDrawOrder;
			}
			set
			{
				// An equal value is ignored. Otherwise OnDrawOrderChanged saves and then notifies.
				if (this.mDrawOrder != value)
				{
					this.mDrawOrder = value;
					this.OnDrawOrderChanged(EventArgs.Empty);
				}
			}
		}

		public long HighestResolution
		{
			get
			{
				return this.mHighestResolution;
			}
			set
			{
				// These three setters neither save nor raise events.
				this.mHighestResolution = value;
			}
		}

		public long MaxFileSize
		{
			get
			{
				return this.mMaxFileSize;
			}
			set
			{
				this.mMaxFileSize = value;
			}
		}

		public int ImageCount
		{
			get
			{
				return this.mImageCount;
			}
			set
			{
				this.mImageCount = value;
			}
		}

		public static void HandleKmlOverlayDatasCleared()
		{
			Collections.Erase<String, KmlOverlayTag_t>(KmlOverlayTag_t.mTagMap);
		}

		static KmlOverlayTag_t()
		{
			KmlOverlayTag_t.mTagMap = new Dictionary<String, KmlOverlayTag_t>();
		}

        private unsafe void HandleOverlayProgressChanged(KmlOverlayDataId_t* aKovlId, KmlGroundOverlayId_t* aGovlId, Int32 aProgress)
        {
            // Progress for any other overlay id is ignored.
            if (Module1.AreKmlOverlayIdsEqual(aKovlId, KmlOverlayDataIdHandle.op_PointerDereference(this.mKmlOverlayId)))
            {
                // A value other than 100 moves the state to started once. For example, 40 while
                // queued sets the state to started and raises DownloadChanged, and a later 60
                // raises no DownloadChanged. A value of 100 leaves the state as it is.
                if (aProgress != 100 && this.mDownloadState != KmlOverlayTag_t.DownloadState_t.eDownloadStarted)
                {
                    this.mDownloadState = KmlOverlayTag_t.DownloadState_t.eDownloadStarted;
                    this.OnDownloadChanged(EventArgs.Empty);
                }
                // Progress is stored before ProgressChanged fires with the ground overlay id, so
                // handlers read the new value.
                this.mProgress = aProgress;
                ProgressHandler_t a = mProgressChanged;
                if (a != null)
                    a(aGovlId);
            }
        }

		protected void OnNameChanged(EventArgs e)
		{
			this.SaveInternal();
			raise_NameChanged(this, e);
		}

		protected void OnDownloadChanged(EventArgs e)
		{
			this.SaveInternal();

		    var a = mDownloadChanged;
		    if (a != null)
                a(this, e);
		}

		protected void OnDrawOrderChanged(EventArgs e)
		{
			this.SaveInternal();

		    var a = mDrawOrderChanged;
		    if (a != null)
                a(this, e);
		}

		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose(Boolean A_0)
		{
			// The finally block disposes the id handle even if DisposeManaged throws.
			// Dispose(false) does nothing.
			if (A_0)
			{
				try
				{
					this.DisposeManaged();
				}
				finally
				{
					this.mKmlOverlayId.Dispose();
				}
			}
		}

		public void Dispose()
		{
			this.Dispose(true);
			GC.SuppressFinalize(this);
		}
	}
}
