/*
 * Base entry for a route's directions list. The constructor only creates an empty waypoint id
 * handle; every other field stays null or zero until a derived entry fills it, and all properties
 * are plain virtual getters over those fields. Disposal releases only the waypoint id handle, and
 * only on the explicit path; the image is not disposed here.
 */
using bc;

namespace bc {
    using bc;
    using NativeInterop;
    using System;
    using System.Drawing;

    internal class RouteDirectionItem_t : RouteDirectionIntf_t, IDisposable {
        // Fields
        protected readonly WaypointIdHandle2 mWaypointId;
        protected PositionTag_t mPosition;
        protected string mPositionString;
        protected string mText;
        protected string mLegTimeString;
        protected string mLegLengthString;
        protected string mTotalTimeString;
        protected string mTotalDistanceString;
        protected string mHeadingString;
        protected string mElevationString;
        protected string mAscentString;
        protected string mDescentString;
        protected Image mImage;
        /// <summary>
        /// Position of the entry within the route; zero until a derived entry sets it.
        /// </summary>
        protected int mRouteIndex;

        /// <summary>An entry of no known waypoint; derived entries set the values.</summary>
        public RouteDirectionItem_t() {
            // Created here and readonly, so every entry has a handle to release even when no
            // waypoint is known.
            this.mWaypointId = new WaypointIdHandle2();
        }

        // Methods
        protected virtual void Dispose(bool A_0) {
            if (A_0) {
                // Skipped on the false path, since the handle is another managed object.
                this.mWaypointId.Dispose();
            }
        }

        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
        
        public override string ToString() {
            // Joins five fields with commas, and null fields come out as empty text; for example
            // "Turn left", null, "2 km", "10 km", "N" gives "Turn left, , 2 km, 10 km, N".
            // Position, elevation, ascent, descent and total time are left out.
            return string.Concat(new string[] { this.mText, ", ", this.mLegTimeString, ", ", this.mLegLengthString, ", ", this.mTotalDistanceString, ", ", this.mHeadingString });
        }
        
        // Properties
        public virtual WaypointIdHandle2 WaypointId {
            get {
                return this.mWaypointId;
            }
        }

        public virtual PositionTag_t Position {
            get {
                return this.mPosition;
            }
        }

        public virtual string PositionString {
            get {
                return this.mPositionString;
            }
        }

        public virtual string Text {
            get {
                return this.mText;
            }
        }

        public virtual string LegTimeString {
            get {
                return this.mLegTimeString;
            }
        }

        public virtual string LegLengthString {
            get {
                return this.mLegLengthString;
            }
        }

        public virtual string TotalTimeString {
            get {
                return this.mTotalTimeString;
            }
        }

        public virtual string TotalDistanceString {
            get {
                return this.mTotalDistanceString;
            }
        }

        public virtual string HeadingString {
            get {
                return this.mHeadingString;
            }
        }

        public virtual string ElevationString {
            get {
                return this.mElevationString;
            }
        }

        public virtual string AscentString {
            get {
                return this.mAscentString;
            }
        }

        public virtual string DescentString {
            get {
                return this.mDescentString;
            }
        }

        public virtual Image Image {
            get {
                return this.mImage;
            }
        }

        public virtual int RouteIndex {
            get {
                return this.mRouteIndex;
            }
        }
    }
}
