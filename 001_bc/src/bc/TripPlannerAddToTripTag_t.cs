/*
 * Carries the settings gathered for a trip: trip length as hours, days or dates, round-trip and
 * flight choices, airports, an activity profile, and the start and destination. Most members are
 * plain fields behind properties. The two waypoint ids instead live in handles that the
 * constructor creates empty, the setters fill by copying, and Dispose releases. The search results
 * for start and destination are held by reference only and are not disposed with the tag.
 */
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using gdb;

namespace bc
{
   internal class TripPlannerAddToTripTag_t : IDisposable
   {
      #region Members

      /// <summary>
      /// Held as decimal, the same type as the panel's MaximumTravelHours and NumberOfDays.
      /// </summary>
      private decimal mMaximumTravelHours;
      private decimal mNumberOfDays;
      private string mTripName;
      private DateTime mDepartureDate;
      private DateTime mReturnDate;
      private readonly NativeInterop.WaypointHandle mDestination;
      private readonly NativeInterop.WaypointHandle mStartingLocation;
      /// <summary>
      /// A boxed value of whatever struct the caller stores; reading it back needs an unbox to that
      /// same type.
      /// </summary>
      private ValueType mActivityProfileTag;

      private bool mUseFlights;
      private List<FlightNodePair_t> mDepartureFlights;
      private List<FlightNodePair_t> mReturningFlights;
      private AirportInfo_t mDepartureAirport;
      private AirportInfo_t mReturningAirport;
      private bool mUseDates;
      private bool mIsRoundTrip;
      private bool mAddToExistingTrip;
      #endregion
      #region Accessors

      public string
      TripName
      {
         get { return mTripName; }
         set { mTripName = value; }
      }

      public decimal
      MaximumTravelHours
      {
         get { return mMaximumTravelHours; }
         set { mMaximumTravelHours = value; }
      }

      public bool
      UseDates
      {
         // U1 makes these bools marshal as one-byte values.
         [return: MarshalAs(UnmanagedType.U1)]
         get { return mUseDates; }
         [param: MarshalAs(UnmanagedType.U1)]
         set { mUseDates = value; }
      }

      public bool
      IsRoundTrip
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get { return mIsRoundTrip; }
         [param: MarshalAs(UnmanagedType.U1)]
         set { mIsRoundTrip = value; }
      }

      public bool
      AddToExistingTrip
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get { return mAddToExistingTrip; }
         [param: MarshalAs(UnmanagedType.U1)]
         set { mAddToExistingTrip = value; }
      }

      public DateTime
      DepartureDate
      {
         get { return mDepartureDate; }
         set { mDepartureDate = value; }
      }

      public DateTime
      ReturnDate
      {
         get { return mReturnDate; }
         set { mReturnDate = value; }
      }

      public decimal
      NumberOfDays
      {
         get { return mNumberOfDays; }
         set { mNumberOfDays = value; }
      }

      public unsafe WaypointId_t *
      Destination
      {
         // Reads through the handle. A null passed to the setter resets the handle to null instead
         // of copying.
         get { return NativeInterop.WaypointHandle.op_PointerDereference(mDestination); }
         // The tag keeps its own copy of the id.
         set { mDestination.Reset(value != null ? Module1.CopyWaypointId(value) : null); }
      }

      public unsafe WaypointId_t *
      StartingLocation
      {
         get { return NativeInterop.WaypointHandle.op_PointerDereference(mStartingLocation); }
         // Same rule as Destination: non-null ids are copied with CopyWaypointId before the handle
         // takes them, so the caller keeps ownership of the pointer it passed.
         set { mStartingLocation.Reset(value != null ? Module1.CopyWaypointId(value) : null); }
      }

      /// <summary>
      /// No start or destination until they are set.
      /// </summary>
      /// <summary>
      /// The places picked in the wizard's start and destination searches (the panel keeps
      /// them), for a start or destination given as no waypoint.
      /// </summary>
      public ScoredResult_t StartingLocationResult { get; set; }

      public ScoredResult_t DestinationResult { get; set; }

      /// <summary>
      /// Both handles must exist before any setter runs, because the Destination and
      /// StartingLocation setters call Reset on them.
      /// </summary>
      public TripPlannerAddToTripTag_t()
      {
         mDestination = new NativeInterop.WaypointHandle();
         mStartingLocation = new NativeInterop.WaypointHandle();
      }

      public ValueType
      ActivityProfile
      {
         get { return mActivityProfileTag; }
         set { mActivityProfileTag = value; }
      }
      public bool
      UseFlights
      {
         [return: MarshalAs(UnmanagedType.U1)]
         get { return mUseFlights; }
         [param: MarshalAs(UnmanagedType.U1)]
         set { mUseFlights = value; }
      }


      /// <summary>
      /// The list is stored as given, so later changes the caller makes to it show through here.
      /// </summary>
      public List<FlightNodePair_t>
      DepartureFlights
      {
         get { return mDepartureFlights; }
         set { mDepartureFlights = value; }
      }


      public List<FlightNodePair_t>
      ReturningFlights
      {
         get { return mReturningFlights; }
         set { mReturningFlights = value; }
      }

      public AirportInfo_t
      DepartureAirport
      {
         get { return mDepartureAirport; }
         set { mDepartureAirport = value; }
      }

      public AirportInfo_t
      ReturningAirport
      {
         get { return mReturningAirport; }
         set { mReturningAirport = value; }
      }

      #endregion
      #region Destructor, Constructor
      public void
      ClearTripState()
      {
         
      }
      #endregion
      #region Dispose
      [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
      protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
      {
         if (disposing)
         {
            try
            {

            }
            finally
            {
               // The nested finally disposes the destination handle even if disposing the
               // starting-location handle throws.
               try {
               mStartingLocation.Dispose();
               } finally {
               mDestination.Dispose();
               }
            }
         }
      }

      public void
      Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }
      #endregion

   }
}
