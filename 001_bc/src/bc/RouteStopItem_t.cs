/*
 * One stop of a route as a directions entry. The via index also serves as the route index, the leg
 * time, total time, ascent and descent are empty strings rather than null, and ToString gives just
 * the stop text. The trip data list starts empty and is handed out as is, so callers fill it in
 * place. Disposal adds nothing and passes on to the base, which releases the waypoint id handle.
 */
using bc;

namespace bc {
    using bc;
    using System.Collections.Generic;

        internal class RouteStopItem_t : RouteDirectionItem_t, RouteStopIntf_t {
        // Fields
        private List<TripDataStringPortion_t> mTripDataStringPortionList;
        private string mPolyIndicationString;
        private bool mIsShapingPoint;
        private int mViaIndex;

        /// <summary>
        /// The stop at aViaIndex of the route with the leg that reaches it (none for the first) and
        /// its elevation; the times, ascent, descent and trip data are left empty.
        /// </summary>
        public RouteStopItem_t(int aViaIndex, string aText, PositionTag_t aPosition, string aPositionString, string aLegLengthString, string aTotalDistanceString, string aHeadingString, string aElevationString, bool aIsShapingPoint) {
            // Both indices get aViaIndex, so RouteIndex and ViaIndex start out equal for a stop.
            this.mViaIndex = this.mRouteIndex = aViaIndex;
            this.mIsShapingPoint = aIsShapingPoint;
            this.mText = aText;
            this.mPosition = aPosition;
            this.mPositionString = aPositionString;
            this.mLegLengthString = aLegLengthString;
            this.mTotalDistanceString = aTotalDistanceString;
            this.mHeadingString = aHeadingString;
            this.mElevationString = aElevationString;
            // Empty strings keep these fields non-null, unlike a bare RouteDirectionItem_t.
            this.mLegTimeString = this.mTotalTimeString = this.mAscentString = this.mDescentString = string.Empty;
            this.mPolyIndicationString = string.Empty;
            this.mTripDataStringPortionList = new List<TripDataStringPortion_t>();
        }
        
        // Methods
        public override string ToString() {
            // Overrides the comma-joined base text with the stop text alone.
            return this.mText;
        }

        
        // Properties
        public List<TripDataStringPortion_t> TripDataStringPortionList {
            // The live list, not a copy.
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
