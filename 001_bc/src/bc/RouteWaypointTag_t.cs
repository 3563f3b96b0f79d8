/*
 * Carries the planning data of one route waypoint: its id; fuel, timing, speed, distance and
 * profile values, each in a native-backed wrapper that can be unknown; calculated arrival and
 * departure times; and a shaping-point flag. The display properties prefer a time the user entered
 * and fall back to the calculated one. The get_ accessors replace the caller's reference with a
 * new wrapper built from the stored one, so the caller never receives the tag's own instance.
 * Dispose releases every wrapper in reverse field order, each step in a finally so one failure
 * cannot skip the rest.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace bc
{
    internal partial class RouteWaypointTag_t : IDisposable
    {
        /// <summary>
        /// Each wrapper field is readonly and set once in the constructor, and Dispose releases
        /// each one.
        /// </summary>
        private readonly NativeInterop.WaypointIdHandle mWaypointId;

        private readonly NativeInterop.OptionalBool mFullTank;

        /// <summary>
        /// Like the other OptionalDouble fields, its value lives in an 8-byte native cell allocated
        /// when a value is first set.
        /// </summary>
        private readonly NativeInterop.OptionalDouble mFuelOnBoard;

        private readonly NativeInterop.OptionalTimeSpan mLayoverTime;

        private readonly NativeInterop.OptionalTimeSpan mTravelTime;

        /// <summary>
        /// Entered departure and arrival times; when known, they take precedence over the
        /// calculated handles in the ForDisplay properties.
        /// </summary>
        private readonly NativeInterop.OptionalTime mDepartureTime;

        private readonly NativeInterop.OptionalTime mArrivalTime;

        private readonly NativeInterop.OptionalDouble mSpeed;

        /// <summary>
        /// The calculated times are plain handles, not optionals; the display properties use them
        /// whenever the entered time is unknown.
        /// </summary>
        private readonly NativeInterop.TimeHandle mCalculatedArrivalTime;

        private readonly NativeInterop.TimeHandle mCalculatedDepartureTime;

        private readonly NativeInterop.OptionalDouble mDistanceToNextWaypoint;

        /// <summary>
        /// An OptionalInt: unknown until a value is set, and its Equals returns false while
        /// unknown.
        /// </summary>
        private readonly NativeInterop.OptionalInt mRouteWaypointProfileId;

        /// <summary>
        /// The only field that is not readonly; only the constructor sets it.
        /// </summary>
        private bool mIsShapingPoint;

        /// <summary>
        /// A via point of the waypoint (its id, which the tag keeps; none: unknown) with no planning values known yet.
        /// </summary>
        public unsafe RouteWaypointTag_t(gdb.WaypointId_t* aWaypointId, bool aIsShapingPoint)
        {
            // Two different handle constructors are used, so a null pointer is never passed to the
            // pointer-taking one.
            this.mWaypointId = aWaypointId == null ? new NativeInterop.WaypointIdHandle() : new NativeInterop.WaypointIdHandle(aWaypointId);
            // The optionals start unknown through their parameterless constructors; for example,
            // mSpeed.IsKnown() is false until a value is set.
            this.mFullTank = new NativeInterop.OptionalBool();
            this.mFuelOnBoard = new NativeInterop.OptionalDouble();
            this.mLayoverTime = new NativeInterop.OptionalTimeSpan();
            this.mTravelTime = new NativeInterop.OptionalTimeSpan();
            this.mDepartureTime = new NativeInterop.OptionalTime();
            this.mArrivalTime = new NativeInterop.OptionalTime();
            this.mSpeed = new NativeInterop.OptionalDouble();
            this.mCalculatedArrivalTime = new NativeInterop.TimeHandle();
            this.mCalculatedDepartureTime = new NativeInterop.TimeHandle();
            this.mDistanceToNextWaypoint = new NativeInterop.OptionalDouble();
            this.mRouteWaypointProfileId = new NativeInterop.OptionalInt();
            // Stored as given, and no property shown changes it later.
            this.mIsShapingPoint = aIsShapingPoint;
        }

        public unsafe gdb.WaypointId_t* WaypointId
        {
            get
            {
                // Gives out the handle's pointer; the handle itself stays in this tag and is
                // disposed with it.
                return NativeInterop.WaypointIdHandle.op_PointerDereference(this.mWaypointId);
            }
        }

        public unsafe App.Core.Time_t* ArrivalTimeForDisplay
        {
            get
            {
                // A user-entered arrival wins and the calculated one is the fallback. For example,
                // with mArrivalTime unknown, the result comes from mCalculatedArrivalTime.
                if (this.mArrivalTime.IsKnown())
                {
                    return this.mArrivalTime.Value();
                }
                return NativeInterop.TimeHandle.op_PointerDereference(this.mCalculatedArrivalTime);
            }
        }

        public unsafe App.Core.Time_t* DepartureTimeForDisplay
        {
            get
            {
                // Same rule for departure: an entered departure time wins over the calculated one.
                if (this.mDepartureTime.IsKnown())
                {
                    return this.mDepartureTime.Value();
                }
                return NativeInterop.TimeHandle.op_PointerDereference(this.mCalculatedDepartureTime);
            }
        }

        /// <summary>
        /// Unlike ArrivalTimeForDisplay, this always returns the calculated arrival, even when the
        /// user has entered one.
        /// </summary>
        public unsafe App.Core.Time_t* CalculatedArrivalTime
        {
            get
            {
                return NativeInterop.TimeHandle.op_PointerDereference(this.mCalculatedArrivalTime);
            }
        }

        [SpecialName]
        public void get_DepartureTime(ref NativeInterop.OptionalTime a)
        {
            // The ref argument is overwritten with a newly constructed wrapper built from this
            // tag's field; any wrapper the caller passed in is dropped without being disposed
            // here.
            a = new NativeInterop.OptionalTime(this.mDepartureTime);
        }

        [SpecialName]
        public void get_ArrivalTime(ref NativeInterop.OptionalTime a)
        {
            a = new NativeInterop.OptionalTime(this.mArrivalTime);
        }

        [SpecialName]
        public void get_TravelTime(ref NativeInterop.OptionalTimeSpan a)
        {
            a = new NativeInterop.OptionalTimeSpan(this.mTravelTime);
        }

        [SpecialName]
        public void get_LayoverTime(ref NativeInterop.OptionalTimeSpan a)
        {
            a = new NativeInterop.OptionalTimeSpan(this.mLayoverTime);
        }

        [SpecialName]
        public void get_FullTank(ref NativeInterop.OptionalBool a)
        {
            a = new NativeInterop.OptionalBool(this.mFullTank);
        }

        [SpecialName]
        public void get_FuelOnBoard(ref NativeInterop.OptionalDouble a)
        {
            a = new NativeInterop.OptionalDouble(this.mFuelOnBoard);
        }

        [SpecialName]
        public void get_Speed(ref NativeInterop.OptionalDouble a)
        {
            a = new NativeInterop.OptionalDouble(this.mSpeed);
        }

        [SpecialName]
        public void get_RouteWaypointProfileId(ref NativeInterop.OptionalInt a)
        {
            // Like the other get_ accessors, the caller receives a separate object, never this
            // field itself.
            a = new NativeInterop.OptionalInt(this.mRouteWaypointProfileId);
        }

        public unsafe double DistanceToNextWaypoint
        {
            get
            {
                // Returns the number itself rather than an optional wrapper.
                return *this.mDistanceToNextWaypoint.Value();
            }
        }

        public bool IsShapingPoint
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                return this.mIsShapingPoint;
            }
        }

        /// <summary>
        /// The tag holds nothing managed beyond the handles that Dispose releases.
        /// </summary>
        private void DisposeManaged()
        {
        }

        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            // With A_0 false nothing is released, following the dispose pattern in which other
            // managed objects are not touched from a finalizer.
            if (A_0)
            {
                // DisposeManaged runs first, and each later step sits in the finally of the one
                // before, so every wrapper gets its Dispose call even if an earlier one throws.
                try
                {
                    this.DisposeManaged();
                }
                finally
                {
                    // Release runs from the last declared field back to mWaypointId, the reverse
                    // of construction order.
                    try
                    {
                        ((IDisposable) this.mRouteWaypointProfileId).Dispose();
                    }
                    finally
                    {
                        try
                        {
                            ((IDisposable) this.mDistanceToNextWaypoint).Dispose();
                        }
                        finally
                        {
                            try
                            {
                                ((IDisposable) this.mCalculatedDepartureTime).Dispose();
                            }
                            finally
                            {
                                try
                                {
                                    ((IDisposable) this.mCalculatedArrivalTime).Dispose();
                                }
                                finally
                                {
                                    try
                                    {
                                        ((IDisposable) this.mSpeed).Dispose();
                                    }
                                    finally
                                    {
                                        try
                                        {
                                            ((IDisposable) this.mArrivalTime).Dispose();
                                        }
                                        finally
                                        {
                                            try
                                            {
                                                ((IDisposable) this.mDepartureTime).Dispose();
                                            }
                                            finally
                                            {
                                                try
                                                {
                                                    ((IDisposable) this.mTravelTime).Dispose();
                                                }
                                                finally
                                                {
                                                    try
                                                    {
                                                        ((IDisposable) this.mLayoverTime).Dispose();
                                                    }
                                                    finally
                                                    {
                                                        try
                                                        {
                                                            ((IDisposable) this.mFuelOnBoard).Dispose();
                                                        }
                                                        finally
                                                        {
                                                            // mWaypointId is released in the innermost finally,
                                                            // last of all.
                                                            try
                                                            {
                                                                ((IDisposable) this.mFullTank).Dispose();
                                                            }
                                                            finally
                                                            {
                                                                ((IDisposable) this.mWaypointId).Dispose();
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
                    }
                }
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Suppresses finalization after the explicit release, so the runtime does not run a
            // finalizer for this object.
            GC.SuppressFinalize(this);
        }
    }
}
