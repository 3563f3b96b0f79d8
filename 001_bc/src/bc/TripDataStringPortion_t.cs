/*
 * A piece of trip data text tagged with one of four portion types. Both values are set once by the
 * constructor and only read afterwards. Disposal does nothing because DisposeManagedResources is
 * empty, but the type can still be used in using blocks.
 */
using bc;
using System;

namespace bc {
    
    internal class TripDataStringPortion_t : IDisposable {
        // Nested Types
        public enum TripDataStringPortionType_t {
            // Fields
            eNormal = 0,
            eModified = 1,
            eInvalid = 2,
            eEnd = 3
        }

        // Fields
        private string mTripDataStringPortion;
        private TripDataStringPortionType_t mTripDatStringPortionType;
        
        // Methods
        public TripDataStringPortion_t(string aTripDataStringPortion, TripDataStringPortionType_t aTripDatStringPortionType) {
            this.mTripDataStringPortion = aTripDataStringPortion;
            this.mTripDatStringPortionType = aTripDatStringPortionType;
        }

        private void DisposeManagedResources() {
        }
        
        // Properties
        public string TripDataStringPortion {
            get {
                return this.mTripDataStringPortion;
            }
        }
        
        public TripDataStringPortionType_t TripDatStringPortionType {
            get {
                return this.mTripDatStringPortionType;
            }
        }

        // Methods
        protected virtual void Dispose(bool disposing) {
            if (disposing) {
                // Reached with true only from Dispose(); the call does no work.
                this.DisposeManagedResources();
            }
        }
        
        public void Dispose() {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
