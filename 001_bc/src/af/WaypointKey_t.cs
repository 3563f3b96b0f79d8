/*
 * Key for a waypoint list entry. Tag resolves the inherited key through WaypointTag_t. Elevation,
 * Depth, Proximity and Temperature each turn an optional stored measurement into a fresh dn value,
 * copying the number out through a native pointer only when the measurement exists and reports
 * itself known.
 */
using System;
using System.Windows.Forms;

using bc;
using gdb;
using glo;
using clr;
using System.ComponentModel;
using System.Runtime.CompilerServices;

namespace af
{
	unsafe internal class WaypointKey_t : FolderDataListCache_t.KeyTag_t
	{
		String mDescription;
		Int32 mLatitude;
		Int32 mLongitude;
        ame mElevation;
        ame mDepth;
        ame mProximity;
        ame mTemperature;
        gdb.DisplayMode_t mDisplayMode;
        amc mModifiedTime;
        amc mCreationTime;

        public override Object Tag
        {
            get
            {
                return WaypointTag_t.Waypoint( mKey );
            }
        }

		public string Description
		{
			get { return mDescription; }
		}

        /// <summary>
        /// Starts from mIsKnown false and copies the value only when mElevation is non-null and
        /// IsKnown() is true; otherwise mValue stays as new dn() left it. The value is read through
        /// the double pointer returned by Value().
        /// </summary>
        public dn Elevation
        {
            get
            {
                dn ret = new dn();
                ret.mIsKnown = false;
                if (mElevation != null && mElevation.IsKnown())
                {
                    double* elevation = mElevation.Value();
                    ret.mValue = *elevation;
                    ret.mIsKnown = true;
                }
                return ret;
            }
        }

        /// <summary>
        /// Same pattern as Elevation: a null or unknown mDepth yields a dn with mIsKnown false.
        /// </summary>
        public dn Depth
        {
            get
            {
                dn ret = new dn();
                ret.mIsKnown = false;
                if (mDepth != null && mDepth.IsKnown())
                {
                    double* elevation = mDepth.Value();
                    ret.mValue = *elevation;
                    ret.mIsKnown = true;
                }
                return ret;
            }
        }

        /// <summary>
        /// Same pattern as Elevation, applied to mProximity.
        /// </summary>
        public dn Proximity
        {
            get
            {
                dn ret = new dn();
                ret.mIsKnown = false;
                if (mProximity != null && mProximity.IsKnown())
                {
                    double* elevation = mProximity.Value();
                    ret.mValue = *elevation;
                    ret.mIsKnown = true;
                }
                return ret;
            }
        }

        /// <summary>
        /// Same pattern as Elevation, applied to mTemperature.
        /// </summary>
        public dn Temperature
        {
            get
            {
                dn ret = new dn();
                ret.mIsKnown = false;
                if (mTemperature != null && mTemperature.IsKnown())
                {
                    double* elevation = mTemperature.Value();
                    ret.mValue = *elevation;
                    ret.mIsKnown = true;
                }
                return ret;
            }
        }
	}
}
