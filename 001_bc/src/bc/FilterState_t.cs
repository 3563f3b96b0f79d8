/*
 * Describes adventure searches for the find machinery in two forms: one filter carries only the
 * adventure search type, and the other adds an author plus nine range and criteria objects. The
 * criteria objects are made once in the constructor and kept in readonly fields. Their properties
 * update them in place, and disposing the filter releases them together in the reverse order of
 * creation.
 */
using System;

namespace bc
{
    /// <summary>
    /// Carries only the adventure search type, with no author or bounds of its own.
    /// </summary>
    internal class FeaturedAdventureFindFilter_t : FindFilter_t
    {
        public FeaturedAdventureFindFilter_t()
            : base(SearchType_t.eAdventure)
        {
        }
    }

    internal class AdventureFindFilter_t : FindFilter_t, System.IDisposable
    {
        /// <summary>
        /// A plain string with no checks, so the setter accepts null or any text.
        /// </summary>
        private String mAuthor;
        /// <summary>
        /// Each bound below lives for the whole life of the filter, and the field never switches to
        /// another object, so whatever a getter hands out is the same object Dispose releases.
        /// </summary>
        private readonly clr.jx mLengthLow;
        private readonly clr.jx mLengthHigh;
        private readonly clr.jy mDurationLow;
        private readonly clr.jy mDurationHigh;
        private readonly clr.jy mSearchOffset;
        private readonly clr.jz mMinRating;
        private readonly clr.jx mDifficultyLow;
        private readonly clr.jx mDifficultyHigh;
        private readonly clr.ka mAdventureType;

        /// <summary>
        /// An adventure search with no author and every bound unset.
        /// </summary>
        public AdventureFindFilter_t()
            : this(string.Empty)
        {
        }

        public AdventureFindFilter_t(String aAuthor)
            : base(SearchType_t.eAdventure)
        {
            // Stores the author as given, and each criteria object starts freshly constructed in
            // the order the Dispose chain undoes.
            mAuthor = aAuthor;
            mLengthLow = new clr.jx();
            mLengthHigh = new clr.jx();
            mDurationLow = new clr.jy();
            mDurationHigh = new clr.jy();
            mSearchOffset = new clr.jy();
            mMinRating = new clr.jz();
            mDifficultyLow = new clr.jx();
            mDifficultyHigh = new clr.jx();
            mAdventureType = new clr.ka();
        }

        public String Author
        {
            get
            {
                return mAuthor;
            }
            set
            {
                mAuthor = value;
            }
        }

        public clr.jx LengthLow
        {
            get
            {
                return mLengthLow;
            }
            set
            {
                // Passes the value to op_Assign on the existing object instead of replacing the
                // field, so references taken earlier from the getter keep pointing at this
                // filter's bound; the other criteria setters follow the same rule.
                mLengthLow.op_Assign(value);
            }
        }

        public clr.jx LengthHigh
        {
            get
            {
                return mLengthHigh;
            }
            set
            {
                mLengthHigh.op_Assign(value);
            }
        }

        public clr.jy DurationLow
        {
            get
            {
                return mDurationLow;
            }
            set
            {
                mDurationLow.op_Assign(value);
            }
        }

        public clr.jy DurationHigh
        {
            get
            {
                return mDurationHigh;
            }
            set
            {
                mDurationHigh.op_Assign(value);
            }
        }

        public clr.jy SearchOffset
        {
            get
            {
                return mSearchOffset;
            }
            set
            {
                mSearchOffset.op_Assign(value);
            }
        }

        /// <summary>
        /// MinRating uses clr.jz, while the length, duration and difficulty bounds come in low and
        /// high pairs of clr.jx or clr.jy, and SearchOffset stands alone.
        /// </summary>
        public clr.jz MinRating
        {
            get
            {
                return mMinRating;
            }
            set
            {
                mMinRating.op_Assign(value);
            }
        }

        public clr.jx DifficultyLow
        {
            get
            {
                return mDifficultyLow;
            }
            set
            {
                mDifficultyLow.op_Assign(value);
            }
        }

        public clr.jx DifficultyHigh
        {
            get
            {
                return mDifficultyHigh;
            }
            set
            {
                mDifficultyHigh.op_Assign(value);
            }
        }

        public clr.ka AdventureType
        {
            get
            {
                return mAdventureType;
            }
            set
            {
                mAdventureType.op_Assign(value);
            }
        }

        public void Cleanup()
        {
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] Boolean A_0)
        {
            // Only an explicit Dispose releases the criteria, and a call with A_0 false does
            // nothing.
            if (A_0)
            {
                // Each dispose sits in the try of the previous one's finally, so one that throws
                // still lets all later ones run. The order is the reverse of the constructor's,
                // with AdventureType first and LengthLow last. If more than one throws, the
                // exception from the later dispose replaces the earlier one as it leaves the
                // finally.
                try
                {
                    ((IDisposable)mAdventureType).Dispose();
                }
                finally
                {
                    try
                    {
                        ((IDisposable)mDifficultyHigh).Dispose();
                    }
                    finally
                    {
                        try
                        {
                            ((IDisposable)mDifficultyLow).Dispose();
                        }
                        finally
                        {
                            try
                            {
                                ((IDisposable)mMinRating).Dispose();
                            }
                            finally
                            {
                                try
                                {
                                    ((IDisposable)mSearchOffset).Dispose();
                                }
                                finally
                                {
                                    try
                                    {
                                        ((IDisposable)mDurationHigh).Dispose();
                                    }
                                    finally
                                    {
                                        try
                                        {
                                            ((IDisposable)mDurationLow).Dispose();
                                        }
                                        finally
                                        {
                                            try
                                            {
                                                ((IDisposable)mLengthHigh).Dispose();
                                            }
                                            finally
                                            {
                                                ((IDisposable)mLengthLow).Dispose();
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        public void Dispose()
        {
            // Releases the criteria, then tells the garbage collector not to run a finalizer for
            // this object.
            Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
