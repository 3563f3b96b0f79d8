/*
 * Declares eight display tags for measurement settings: measurement system, area, depth, distance,
 * elevation, liquid volume, pressure and temperature units. Every tag has the same shape. An int
 * type code is cast on read to the matching mat enum, a name is returned by ToString for list
 * text, and a Self property returns the instance. No base class is shared, so a change to that
 * shape has to be repeated in each of the eight classes.
 */
using System;

namespace cf
{
    internal class MeasurementSystemTag_t
    {
        private int mType;
        private string mName;

        /// <summary>
        /// Returns this instance as object, so a data-bound list can use the whole tag as the
        /// member value.
        /// </summary>
        public object Self
        {
            get
            {
                return this;
            }
        }

        public mat.MeasurementSystemType_t Type
        {
            get
            {
                // The cast does no range check, so a code with no named enum member comes back as
                // that raw number.
                return (mat.MeasurementSystemType_t)mType;
            }
        }

        /// <summary>
        /// A list or combo box shows this name as the item text.
        /// </summary>
        public override string ToString()
        {
            return mName;
        }
    }

    internal class AreaTag_t
    {
        private int mType;
        private string mName;

        public object Self
        {
            get
            {
                return this;
            }
        }

        public mat.AreaUnits_t Type
        {
            get
            {
                // Same unchecked cast as the other tags, yielding an area unit.
                return (mat.AreaUnits_t)mType;
            }
        }

        public override string ToString()
        {
            return mName;
        }
    }

    internal class DepthTag_t
    {
        private int mType;
        private string mName;

        public object Self
        {
            get
            {
                return this;
            }
        }

        public mat.DepthUnits_t Type
        {
            get
            {
                return (mat.DepthUnits_t)mType;
            }
        }

        public override string ToString()
        {
            return mName;
        }
    }

    internal class DistanceTag_t
    {
        private int mType;
        private string mName;

        public object Self
        {
            get
            {
                return this;
            }
        }

        public mat.DistUnitsTypes_t Type
        {
            get
            {
                // Same unchecked cast, yielding a distance unit type.
                return (mat.DistUnitsTypes_t)mType;
            }
        }

        public override string ToString()
        {
            return mName;
        }
    }

    internal class ElevationTag_t
    {
        private int mType;
        private string mName;

        public object Self
        {
            get
            {
                return this;
            }
        }

        public mat.ElevationUnits_t Type
        {
            get
            {
                return (mat.ElevationUnits_t)mType;
            }
        }

        public override string ToString()
        {
            return mName;
        }
    }

    internal class LiquidVolumeTag_t
    {
        private int mType;
        private string mName;

        public object Self
        {
            get
            {
                return this;
            }
        }

        public mat.LiquidVolumeUnits_t Type
        {
            get
            {
                return (mat.LiquidVolumeUnits_t)mType;
            }
        }

        public override string ToString()
        {
            return mName;
        }
    }

    internal class PressureTag_t
    {
        private int mType;
        private string mName;

        public object Self
        {
            get
            {
                return this;
            }
        }

        public mat.PressureUnits_t Type
        {
            get
            {
                return (mat.PressureUnits_t)mType;
            }
        }

        public override string ToString()
        {
            return mName;
        }
    }

    internal class TemperatureTag_t
    {
        private int mType;
        private string mName;

        public object Self
        {
            get
            {
                return this;
            }
        }

        public mat.TemperatureUnits_t Type
        {
            get
            {
                // As in the other seven tags, the stored int becomes a mat.TemperatureUnits_t
                // without any check.
                return (mat.TemperatureUnits_t)mType;
            }
        }

        public override string ToString()
        {
            return mName;
        }
    }
}
