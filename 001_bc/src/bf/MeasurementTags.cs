/*
 * Seven tag classes with the same shape, one per unit family: system, area, depth, distance,
 * elevation, liquid volume and temperature. Each stores an integer unit code and a display name.
 * Type converts the code to that family's enum, and ToString shows the name, so a list control
 * displaying a tag shows its name.
 */
using mat;

namespace bf {
    class MeasurementSystemTag_t {
         /// <summary>
         /// The unit code is kept as a plain int and converted to the enum on every read of Type.
         /// </summary>
         private int mType;
         private string mName;
         /// <summary>
         /// Returns the instance itself, so code that reads values by property name can obtain the
         /// whole tag.
         /// </summary>
         public object Self {
            get {
                return this;
            }
        }
        /// <summary>
        /// The cast does not check the value, so an int with no matching enum member comes back as
        /// an unnamed enum value instead of throwing.
        /// </summary>
        public MeasurementSystemType_t Type {
            get {
                return (MeasurementSystemType_t)mType;
            }
        }
        public override string ToString() {
            return mName;
        }
    }

    /// <summary>
    /// Same pattern as MeasurementSystemTag_t, with Type giving AreaUnits_t.
    /// </summary>
    class AreaTag_t {
        private int mType;
        private string mName;
         public object Self {
            get {
                return this;
            }
        }
        public AreaUnits_t Type {
            get {
                return (AreaUnits_t)mType;
            }
        }
        public override string ToString() {
            return mName;
        }
    }

    class DepthTag_t {
        private int mType;
        private string mName;
         public object Self {
            get {
                return this;
            }
        }
        public DepthUnits_t Type {
            get {
                return (DepthUnits_t)mType;
            }
        }
        public override string ToString() {
            return mName;
        }
    }

    class DistanceTag_t {
        private int mType;
        private string mName;
         public object Self {
            get {
                return this;
            }
        }
        public DistUnitsTypes_t Type {
            get {
                return (DistUnitsTypes_t)mType;
            }
        }
        public override string ToString() {
            return mName;
        }
    }

    class ElevationTag_t {
        private int mType;
        private string mName;
        public object Self {
            get {
                return this;
            }
        }
        public ElevationUnits_t Type {
            get {
                return (ElevationUnits_t)mType;
            }
        }
        public override string ToString() {
            return mName;
        }
    }

    class LiquidVolumeTag_t {
        private int mType;
        private string mName;
         public object Self {
            get {
                return this;
            }
        }
        public LiquidVolumeUnits_t Type {
            get {
                return (LiquidVolumeUnits_t)mType;
            }
        }
        public override string ToString() {
            return mName;
        }
    }

    /// <summary>
    /// Same pattern again, with Type giving TemperatureUnits_t.
    /// </summary>
    class TemperatureTag_t {
        private int mType;
        private string mName;
        public object Self {
            get {
                return this;
            }
        }
        public TemperatureUnits_t Type {
            get {
                return (TemperatureUnits_t)mType;
            }
        }
        public override string ToString() {
            return mName;
        }
    }
}
