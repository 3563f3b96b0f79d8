/*
 * Two small holders: a zoom level paired with a display name, and a pitch value. The zoom level's
 * name is converted from a native string once, at construction, and ToString returns it.
 */
using System;

namespace da
{
    class ZoomTag_t
    {
        public unsafe ZoomTag_t( uint aZoomLevel, Standard.NativeString* aName )
        {
            mZoomLevel = aZoomLevel;
            // The conversion happens once here, so later changes to the native string do not reach
            // the stored name.
            mName = Module1.ToManagedString( aName );
        }

        public uint ZoomLevel
        {
            get { return mZoomLevel; }
        }

        /// <summary>
        /// Controls that show items by calling ToString display the zoom level's name rather than
        /// its number.
        /// </summary>
        public override string ToString()
        {
            return mName;
        }

        uint mZoomLevel;
        String mName;
    }

    class PitchTag_t
    {
        public PitchTag_t( int aPitch )
        {
            mPitch = aPitch;
        }

        public int Pitch
        {
            get { return mPitch; }
        }

        int mPitch;
    }
}
