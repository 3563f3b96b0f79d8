/*
 * Row data for a route in the folder data list cache. Tag fetches the route for this Key each time
 * it is read. The getters hand back the stored profile name, length, bearing, via-point count and
 * colour without recomputing them.
 */
namespace cr
{
    internal class RouteKey_t : bc.FolderDataListCache_t.KeyTag_t
    {
        private string mProfileName;
        private double mLength;
        private clr.vq mTime;
        private double mBearingDegrees;
        /// <summary>
        /// Unsigned, so the via-point count can never be negative.
        /// </summary>
        private uint mViaPointCount;
        private gdb.Color_t mColor;

        public override object Tag
        {
            get
            {
                // Looked up anew on each read rather than cached, so the result is whatever
                // RouteTag_t.Route returns for Key at that moment.
                object a = bc.RouteTag_t.Route(this.Key);
                return a;
            }
        }

        public string ProfileName
        {
            get
            {
                string a = this.mProfileName;
                return a;
            }
        }

        public double Length
        {
            get
            {
                double a = this.mLength;
                return a;
            }
        }

        public double BearingDegrees
        {
            get
            {
                double a = this.mBearingDegrees;
                return a;
            }
        }

        public uint ViaPointCount
        {
            get
            {
                uint a = this.mViaPointCount;
                return a;
            }
        }

        public gdb.Color_t Color
        {
            get
            {
                gdb.Color_t a = this.mColor;
                return a;
            }
        }
    }
}
