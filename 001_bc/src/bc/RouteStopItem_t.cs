using bc;

namespace bc {
    using bc;
    using System.Collections.Generic;

        /// <summary>
        /// A stop entry that reuses the direction fields and adds trip-data portions, shaping-point
        /// and via details.
        /// </summary>
        internal class RouteStopItem_t : RouteDirectionItem_t, RouteStopIntf_t {
        // Fields
        private List<TripDataStringPortion_t> mTripDataStringPortionList;
        private string mPolyIndicationString;
        private bool mIsShapingPoint;
        private int mViaIndex;
        
        // Methods
        public override string ToString() {
            // Shows the text alone, unlike the five-part direction form of the base.
            return this.mText;
        }

        
        // Properties
        public List<TripDataStringPortion_t> TripDataStringPortionList {
            // Returns the stored list itself, so changes by callers are shared.
            get {
                return this.mTripDataStringPortionList;
            }
        }
        
        public string PolyIndicationString {
            get {
                return this.mPolyIndicationString;
            }
        }
        
        public virtual bool IsShapingPoint {
            get {
                return this.mIsShapingPoint;
            }
        }
        
        public virtual int ViaIndex {
            get {
                return this.mViaIndex;
            }
        }

        // Methods
        protected override void Dispose(bool disposing) {
            // Holds nothing of its own to release; the disposing flag is forwarded to the base.
            if (disposing) {
                try {
                } finally {
                    base.Dispose(true);
                }
            } else {
                base.Dispose(false);
            }
        }
    }
}
