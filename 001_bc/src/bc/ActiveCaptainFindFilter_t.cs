/*
 * Holds point-search settings for marker lookups: which marker kind to match, plus two attribute
 * sets. The attribute sets are owned wrappers that Dispose must release.
 */
using System;

using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace bc {

    internal class ActiveCaptainFindFilter_t : FindFilter_t, IDisposable {

        public enum MarkerSearchType_t : int {
            eAnyMarker = 0,
            eMarina = 1,
            eAnchorage = 2,
            eLocalKnowledge = 3,
            eHazard = 4,
        }

        private MarkerSearchType_t mMarkerSearchType;
        /// <summary>
        /// Both attribute wrappers are created in the constructor and live until Dispose; the
        /// pointer properties read through them.
        /// </summary>
        private readonly clr.bno mSelectedAttributes;
        private readonly clr.bnp mDesiredAttributes;
        public MarkerSearchType_t MarkerSearchType {
            get {
                return mMarkerSearchType;
            }
            set {
                mMarkerSearchType = value;
            }
        }
        /// <summary>
        /// The returned pointer points into mSelectedAttributes, so it must not be used after
        /// Dispose.
        /// </summary>
        public unsafe std.bnq* SelectedAttributes {
            get {
                return clr.bno.op_PointerDereference(mSelectedAttributes);
            }
        }
        public unsafe std.bnr* DesiredAttributes {
            get {
                return clr.bnp.op_PointerDereference(mDesiredAttributes);
            }
        }

        /// <summary>
        /// A marker search of any kind, with empty attribute sets.
        /// </summary>
        public ActiveCaptainFindFilter_t()
            : base(SearchType_t.ePoint) {
            // Defaults to eAnyMarker (0), so a new filter does not narrow the marker kind.
            mMarkerSearchType = MarkerSearchType_t.eAnyMarker;
            mSelectedAttributes = new clr.bno();
            mDesiredAttributes = new clr.bnp();
        }

        public void Destroy() {
            return;
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool aDisposing) {
            if (aDisposing) {
                try {
                } finally {
                    // The nested finally still disposes mSelectedAttributes when disposing
                    // mDesiredAttributes throws.
                    try {
                        mDesiredAttributes.Dispose();
                    } finally {
                        mSelectedAttributes.Dispose();
                    }
                }
            }
            return;
        }
        public void Dispose() {
            Dispose(true);
            System.GC.SuppressFinalize(this);
            return;
        }
    }
}
