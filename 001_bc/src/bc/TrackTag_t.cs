/*
 * Keeps one managed tag per track and exposes the track's properties with change events. Tags are
 * cached in a static map keyed by the string at byte offset 28 of the native track id. The
 * constructor loads values through Module1.LoadTrackTag with mReceivingUpdate set, so loading
 * raises events but marks nothing for saving. Setting Color, Links, Name or Notes from outside
 * marks the tag changed, and the matching On…Changed method writes it back through SaveInternal
 * before it notifies. Area, AvgSpeed, ElapsedTime, Length and Points only raise events. Flush and
 * HandleTrackClear empty the map without disposing the tags.
 */
namespace bc
{
    using Cli.Infrastructure;
    using geo;
    using gdb;
    using System;
    using System.Collections.Generic;
    using System.Runtime.CompilerServices;
    using System.Runtime.ExceptionServices;

    internal partial class TrackTag_t : Named_t, IDisposable
    {

        /// <summary>
        /// One backing delegate per change event; add and remove are synchronized on the instance,
        /// but raising takes no lock.
        /// </summary>
        private EventHandler mAreaChanged;
        private EventHandler mAvgSpeedChanged;
        private EventHandler mColorChanged;
        private EventHandler mElapsedTimeChanged;
        private EventHandler mLengthChanged;
        private EventHandler mLinksChanged;
        private EventHandler mNotesChanged;
        private EventHandler mPointsChanged;
        private EventHandler mStartTimeChanged;

        /// <summary>
        /// Holds the pointer returned by CloneTrackId, not the caller's pointer; it is released in
        /// Dispose.
        /// </summary>
        private readonly NativeInterop.NativeTrackHandle mId;
        /// <summary>
        /// A 20-byte native box allocated and initialized in the constructor, released in Dispose.
        /// </summary>
        private readonly NativeInterop.BoxHandle mBoundingBox;
        /// <summary>
        /// Only Color, Links, Name and Notes write this flag. A change made while mReceivingUpdate is
        /// true sets it back to false, even if an earlier edit had set it to true.
        /// </summary>
        private bool mHasChanged;
        /// <summary>
        /// True only while the constructor runs LoadTrackTag.
        /// </summary>
        private bool mReceivingUpdate;
        private TimeSpan mElapsedTime;
        /// <summary>
        /// Created without a pointer; StartTimeKnown reports whether one has been set.
        /// </summary>
        private readonly NativeInterop.TimeHandle mStartTime;
        private string mName;
        private string mNotes;
        private double mArea;
        private double mAvgSpeed;
        private double mLength;
        private Color_t mColor;
        private int mPoints;
        private List<string> mLinks;
        private string mSonarFilePath;
        /// <summary>
        /// Shared by every instance and used without a lock.
        /// </summary>
        private static Dictionary<string, TrackTag_t> mTagMap;

        static TrackTag_t()
        {
        mTagMap = new Dictionary<string, TrackTag_t>();
        }

        /// <summary>
        /// The shared tag of the track whose id names it, made and kept in the map on first use.
        /// Null when the selected group's database holds no such track.
        /// </summary>
        public static unsafe TrackTag_t Track(gdb.TrackId_t* aId)
        {
        // Lookup is by key string only, so a second id carrying the same string gets the cached
        // tag without a database search.
        string key = Module1.ToManagedString((Standard.NativeString*)((byte*)aId + 28));
        TrackTag_t tag;
        if (!mTagMap.TryGetValue(key, out tag))
        {
            // Searches the database that the selection displays; a miss returns null and caches
            // nothing, so the next call searches again.
            gdb.Track_t* track = Module1.FindTrack(Module1.GetSelection().DisplayDatabase(), aId);
            if (track == null) return null;
            tag = new TrackTag_t(aId, track);
            mTagMap[key] = tag;
        }
        return tag;
        }

        public static unsafe TrackTag_t Track(string aKey)
        {
        TrackTag_t tag;
        if (mTagMap.TryGetValue(aKey, out tag)) return tag;
        // On a cache miss the key is resolved to a native id, and the pointer overload builds the
        // tag and caches it under that id's own key string.
        gdb.TrackId_t* id = Module1.FindTrackId(Module1.GetSelection().DisplayDatabase(), aKey);
        return id == null ? null : Track(id);
        }

        private unsafe TrackTag_t(gdb.TrackId_t* aId, gdb.Track_t* aTrack)
        {
        mId = new NativeInterop.NativeTrackHandle(Module1.CloneTrackId(aId));
        mBoundingBox = new NativeInterop.BoxHandle(Module1.InitializeBox((geo.Box_t*)Module1.@new(20u)));
        mStartTime = new NativeInterop.TimeHandle();
        // Set before loading so that mName is never null when the Name setter trims it.
        mName = Module1.ToManagedString((Standard.NativeString*)((byte*)aId + 28));
        mNotes = mSonarFilePath = string.Empty;
        // Must exist before loading, because the Links setter reads mLinks.Count.
        mLinks = new List<string>();
        // Held true for the whole load and cleared in finally even if loading throws, so edits
        // made afterwards are saved.
        mReceivingUpdate = true;
        try
        {
            Module1.LoadTrackTag(this, aId, aTrack);
        }
        finally
        {
            mReceivingUpdate = false;
        }
        }

        /// <summary>
        /// An edit made here is written back to the native track; values being loaded are not.
        /// </summary>
        private unsafe void SaveInternal()
        {
        // mHasChanged is cleared only after SaveTrackTag returns, so a save that throws leaves the
        // edit pending for the next change.
        if (mHasChanged && !mReceivingUpdate)
        {
            Module1.SaveTrackTag(this, NativeInterop.NativeTrackHandle.op_PointerDereference(mId));
            mHasChanged = false;
        }
        }

        public static void Flush()
        {
        // Entries are only removed, not disposed; a later Track call builds a fresh tag.
        Collections.Erase(mTagMap);
        }


        public event EventHandler AreaChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mAreaChanged = ((EventHandler)(Delegate.Combine(mAreaChanged, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mAreaChanged = ((EventHandler)(Delegate.Remove(mAreaChanged, value)));
            }
        }

        [SpecialName]
        protected void raise_AreaChanged(object sender, EventArgs e)
        {
                // The delegate is copied before the test, so a concurrent remove cannot make it
                // null between the test and the call. Unlike OnAreaChanged, this passes the
                // caller's sender.
                EventHandler handler = mAreaChanged;
                if (handler != null)
                {
                    handler(sender, e);
                }
            }
    
        public double Area
        {
            get
            {
                return mArea;
            }
            set
            {
            // Equal values raise nothing; NaN never equals itself, so setting NaN raises every
            // time.
            if (value != mArea)
            {
            mArea = value;
            OnAreaChanged(EventArgs.Empty);
            }
            }
        }

        public event EventHandler AvgSpeedChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mAvgSpeedChanged = ((EventHandler)(Delegate.Combine(mAvgSpeedChanged, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mAvgSpeedChanged = ((EventHandler)(Delegate.Remove(mAvgSpeedChanged, value)));
            }
        }

        [SpecialName]
        protected void raise_AvgSpeedChanged(object sender, EventArgs e)
        {
                EventHandler handler = mAvgSpeedChanged;
                if (handler != null)
                {
                    handler(sender, e);
                }
            }
    
        public double AvgSpeed
        {
            get
            {
                return mAvgSpeed;
            }
            set
            {
            if (value != mAvgSpeed)
            {
            mAvgSpeed = value;
            OnAvgSpeedChanged(EventArgs.Empty);
            }
            }
        }

        public unsafe Box_t* BoundingBox
        {
            get
            {
                // Points into the box owned by mBoundingBox and is valid only until Dispose.
                return NativeInterop.BoxHandle.op_PointerDereference(mBoundingBox);
            }
        }

        public event EventHandler ColorChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mColorChanged = ((EventHandler)(Delegate.Combine(mColorChanged, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mColorChanged = ((EventHandler)(Delegate.Remove(mColorChanged, value)));
            }
        }

        [SpecialName]
        protected void raise_ColorChanged(object sender, EventArgs e)
        {
                EventHandler handler = mColorChanged;
                if (handler != null)
                {
                    handler(sender, e);
                }
            }
    
        public Color_t Color
        {
            get
            {
                return mColor;
            }
            set
            {
            if (value != mColor)
            {
            mColor = value;
            // Set before OnColorChanged so that SaveInternal sees this edit.
            mHasChanged = !mReceivingUpdate;
            OnColorChanged(EventArgs.Empty);
            }
            }
        }

        public event EventHandler ElapsedTimeChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mElapsedTimeChanged = ((EventHandler)(Delegate.Combine(mElapsedTimeChanged, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mElapsedTimeChanged = ((EventHandler)(Delegate.Remove(mElapsedTimeChanged, value)));
            }
        }

        [SpecialName]
        protected void raise_ElapsedTimeChanged(object sender, EventArgs e)
        {
                EventHandler handler = mElapsedTimeChanged;
                if (handler != null)
                {
                    handler(sender, e);
                }
            }
    
        public System.TimeSpan ElapsedTime
        {
            get
            {
                return mElapsedTime;
            }
            set
            {
            if (mElapsedTime != value)
            {
            mElapsedTime = value;
            OnElapsedTimeChanged(EventArgs.Empty);
            }
            }
        }

        public event EventHandler LengthChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mLengthChanged = ((EventHandler)(Delegate.Combine(mLengthChanged, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mLengthChanged = ((EventHandler)(Delegate.Remove(mLengthChanged, value)));
            }
        }

        [SpecialName]
        protected void raise_LengthChanged(object sender, EventArgs e)
        {
                EventHandler handler = mLengthChanged;
                if (handler != null)
                {
                    handler(sender, e);
                }
            }
    
        public double Length
        {
            get
            {
                return mLength;
            }
            set
            {
            if (value != mLength)
            {
            mLength = value;
            OnLengthChanged(EventArgs.Empty);
            }
            }
        }

        public event EventHandler LinksChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mLinksChanged = ((EventHandler)(Delegate.Combine(mLinksChanged, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mLinksChanged = ((EventHandler)(Delegate.Remove(mLinksChanged, value)));
            }
        }

        [SpecialName]
        protected void raise_LinksChanged(object sender, EventArgs e)
        {
                EventHandler handler = mLinksChanged;
                if (handler != null)
                {
                    handler(sender, e);
                }
            }
    
        public List<string> Links
        {
            get
            {
                return mLinks;
            }
            set
            {
            // Compares element by element and stops at the first difference: ["a","b"] against
            // ["a","c"] sets changed at index 1. A null value throws on Count.
            bool changed = value.Count != mLinks.Count;
            for (int index = 0; !changed && index < mLinks.Count; ++index)
            {
                changed = !mLinks[index].Equals(value[index]);
            }
            if (changed)
            {
            // The caller's list itself is kept, so later edits to that list change mLinks without
            // any event or save.
            mLinks = value;
            mHasChanged = !mReceivingUpdate;
            OnLinksChanged(EventArgs.Empty);
            }
            }
        }

        public event EventHandler NotesChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mNotesChanged = ((EventHandler)(Delegate.Combine(mNotesChanged, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mNotesChanged = ((EventHandler)(Delegate.Remove(mNotesChanged, value)));
            }
        }

        [SpecialName]
        protected void raise_NotesChanged(object sender, EventArgs e)
        {
                EventHandler handler = mNotesChanged;
                if (handler != null)
                {
                    handler(sender, e);
                }
            }
    
        public string Notes
        {
            get
            {
                return mNotes;
            }
            set
            {
            string trimmedNotes;
            // Only the new value is trimmed for the test, and the untrimmed value is stored: " x "
            // over "x" raises nothing, while "x" over " x " raises and stores "x". A null value
            // throws.
            trimmedNotes = value.Trim();
            if (mNotes != trimmedNotes)
            {
            mNotes = value;
            mHasChanged = !mReceivingUpdate;
            OnNotesChanged(EventArgs.Empty);
            }
            }
        }

        public event EventHandler PointsChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mPointsChanged = ((EventHandler)(Delegate.Combine(mPointsChanged, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mPointsChanged = ((EventHandler)(Delegate.Remove(mPointsChanged, value)));
            }
        }

        [SpecialName]
        protected void raise_PointsChanged(object sender, EventArgs e)
        {
                EventHandler handler = mPointsChanged;
                if (handler != null)
                {
                    handler(sender, e);
                }
            }
    
        public int Points
        {
            get
            {
                return mPoints;
            }
            set
            {
            if (value != mPoints)
            {
            mPoints = value;
            OnPointsChanged(EventArgs.Empty);
            }
            }
        }

        public event EventHandler StartTimeChanged
        {
            [MethodImpl(MethodImplOptions.Synchronized)]
            add
            {
                mStartTimeChanged = ((EventHandler)(Delegate.Combine(mStartTimeChanged, value)));
            }
            [MethodImpl(MethodImplOptions.Synchronized)]
            remove
            {
                mStartTimeChanged = ((EventHandler)(Delegate.Remove(mStartTimeChanged, value)));
            }
        }

        [SpecialName]
        protected void raise_StartTimeChanged(object sender, EventArgs e)
        {
                EventHandler handler = mStartTimeChanged;
                if (handler != null)
                {
                    handler(sender, e);
                }
            }
    
        public unsafe bool StartTimeKnown
        {
            get
            {
                // True once the handle holds a pointer.
                return mStartTime.Get() != null;
            }
        }

        public string SonarFilePath
        {
            get
            {
                return mSonarFilePath;
            }
        }

        public override string Name
        {
            get
            {
                return mName;
            }
            set
            {
            string trimmedName;
            trimmedName = value.Trim();
            // Both sides are trimmed before comparing, so " Track 1 " over "Track 1" is no change.
            // A null value or a null mName throws.
            if (mName.Trim() != trimmedName)
            {
            // Unlike Notes, the trimmed form is what gets stored.
            mName = trimmedName;
            mHasChanged = !mReceivingUpdate;
            OnNameChanged(EventArgs.Empty);
            }
            }
        }

        protected void OnAreaChanged(EventArgs aArgs)
        {
                EventHandler handler = mAreaChanged;
                if (handler != null)
                {
                    handler(this, aArgs);
                }
            }
    
        protected void OnAvgSpeedChanged(EventArgs aArgs)
        {
                EventHandler handler = mAvgSpeedChanged;
                if (handler != null)
                {
                    handler(this, aArgs);
                }
            }
    
        protected void OnColorChanged(EventArgs aArgs)
        {
                // Saves before notifying, so handlers run after the track has been written; Links,
                // Name and Notes follow the same order.
                SaveInternal();
                EventHandler handler = mColorChanged;
                if (handler != null)
                {
                    handler(this, aArgs);
                }
            }
    
        protected void OnElapsedTimeChanged(EventArgs aArgs)
        {
                EventHandler handler = mElapsedTimeChanged;
                if (handler != null)
                {
                    handler(this, aArgs);
                }
            }
    
        protected void OnLengthChanged(EventArgs aArgs)
        {
                EventHandler handler = mLengthChanged;
                if (handler != null)
                {
                    handler(this, aArgs);
                }
            }
    
        protected void OnLinksChanged(EventArgs aArgs)
        {
                SaveInternal();
                EventHandler handler = mLinksChanged;
                if (handler != null)
                {
                    handler(this, aArgs);
                }
            }
    
        protected void OnNameChanged(EventArgs aArgs)
        {
                SaveInternal();
                // Saves, then notifies through raise_NameChanged.
                raise_NameChanged(this, aArgs);
            }
    
        protected void OnNotesChanged(EventArgs aArgs)
        {
                SaveInternal();
                EventHandler handler = mNotesChanged;
                if (handler != null)
                {
                    handler(this, aArgs);
                }
            }
    
        protected void OnPointsChanged(EventArgs aArgs)
        {
                EventHandler handler = mPointsChanged;
                if (handler != null)
                {
                    handler(this, aArgs);
                }
            }
    
        protected void OnStartTimeChanged(EventArgs aArgs)
        {
                EventHandler handler = mStartTimeChanged;
                if (handler != null)
                {
                    handler(this, aArgs);
                }
            }
    
        public static void HandleTrackClear()
        {
        // Does the same as Flush.
        Collections.Erase(mTagMap);
        }
    
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
        // Releases the start time, the box and then the id; the nested finally blocks let each
        // release run even if an earlier one throws. With disposing false, nothing is released,
        // and the tag stays in mTagMap either way.
        if (disposing)
        {
            try
            {
                mStartTime.Dispose();
            }
            finally
            {
                try
                {
                    mBoundingBox.Dispose();
                }
                finally
                {
                    mId.Dispose();
                }
            }
        }
        }
    
        public void Dispose()
        {
        Dispose(true);
        System.GC.SuppressFinalize(this);
        }
       }

}
