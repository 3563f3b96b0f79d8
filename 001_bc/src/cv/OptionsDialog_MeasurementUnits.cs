/*
 * Tag classes for measurement unit choices in an options list. Each stores an int code and a name:
 * ToString gives the text shown, Type casts the code to that tag's unit enum, and Self returns the
 * tag object itself as an object-typed property. All eight share this shape and differ only in the
 * enum that Type casts to.
 */
namespace cv {
    using measurement = global::measurement;

    /// <summary>
    /// Measurement system choice; its Type picks among measurement.SystemType_t values rather than
    /// a single unit.
    /// </summary>
    internal class MeasurementSystemTag_t {
        public object Self 
        { 
            get { 
                return this; 
            }
        }
        /// <summary>
        /// The cast does no range check: whatever int mType holds comes back as an enum value,
        /// named or not.
        /// </summary>
        public measurement.SystemType_t Type {
            get {
                return (measurement.SystemType_t)mType;
            }
        }
        public override string ToString() {
            return mName;
        }
        private int mType;
        private string mName;
    }

    /// <summary>
    /// Area unit choice; Type yields measurement.AreaUnits_t.
    /// </summary>
    internal class AreaTag_t {
        public object Self
        {
            get
            {
                return this;
            }
        }
        public measurement.AreaUnits_t Type
        {
            get
            {
                return (measurement.AreaUnits_t)mType;
            }
        }
        public override string ToString()
        {
            return mName;
        }
        private int mType;
        private string mName;
    }

    /// <summary>
    /// Depth unit choice; Type yields measurement.DepthUnits_t.
    /// </summary>
    internal class DepthTag_t {
        public object Self
        {
            get
            {
                return this;
            }
        }

        public measurement.DepthUnits_t Type
        {
            get
            {
                return (measurement.DepthUnits_t)mType;
            }
        }

        public override string ToString()
        {
            return mName;
        }
        private int mType;
        private string mName;
    }

    /// <summary>
    /// Distance unit choice; Type yields measurement.DistUnitsTypes_t.
    /// </summary>
    internal class DistanceTag_t {
        public object Self
        {
            get
            {
                return this;
            }
        }

        public measurement.DistUnitsTypes_t Type
        {
            get
            {
                return (measurement.DistUnitsTypes_t)mType;
            }
        }

        public override string ToString()
        {
            return mName;
        }
        private int mType;
        private string mName;
    }

    /// <summary>
    /// Elevation unit choice; Type yields measurement.ElevationUnits_t.
    /// </summary>
    internal class ElevationTag_t {
        public object Self
        {
            get
            {
                return this;
            }
        }

        public measurement.ElevationUnits_t Type
        {
            get
            {
                return (measurement.ElevationUnits_t)mType;
            }
        }

        public override string ToString()
        {
            return mName;
        }
        private int mType;
        private string mName;
    }

    /// <summary>
    /// Liquid volume unit choice; Type yields measurement.LiquidVolumeUnits_t.
    /// </summary>
    internal class LiquidVolumeTag_t {
        public object Self
        {
            get
            {
                return this;
            }
        }

        public measurement.LiquidVolumeUnits_t Type
        {
            get
            {
                return (measurement.LiquidVolumeUnits_t)mType;
            }
        }

        public override string ToString()
        {
            return mName;
        }
        private int mType;
        private string mName;
    }

    /// <summary>
    /// Pressure unit choice; Type yields measurement.PressureUnits_t.
    /// </summary>
    internal class PressureTag_t {
        public object Self
        {
            get
            {
                return this;
            }
        }

        public measurement.PressureUnits_t Type
        {
            get
            {
                return (measurement.PressureUnits_t)mType;
            }
        }

        public override string ToString()
        {
            return mName;
        }
        private int mType;
        private string mName;
    }

    /// <summary>
    /// Temperature unit choice; Type yields measurement.TemperatureUnits_t.
    /// </summary>
    internal class TemperatureTag_t {
        public object Self
        {
            get
            {
                return this;
            }
        }

        public measurement.TemperatureUnits_t Type
        {
            get
            {
                return (measurement.TemperatureUnits_t)mType;
            }
        }

        public override string ToString()
        {
            return mName;
        }
        private int mType;
        private string mName;
    }
}
