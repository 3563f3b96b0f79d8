/*
 * Row data for a waypoint in the folder data list cache. Tag returns the waypoint for this Key
 * itself, whereas GeoCacheKey_t goes through the same lookup to reach the waypoint's geocache.
 */
namespace cr
{
    internal class WaypointKey_t : bc.FolderDataListCache_t.KeyTag_t
    {
        private string mDescription;
        private int mLatitude;
        private int mLongitude;
        private clr.vs mElevation;
        private clr.vs mDepth;
        private clr.vs mProximity;
        private clr.vs mTemperature;
        private gdb.DisplayMode_t mDisplayMode;
        private clr.vp mModifiedTime;
        private clr.vp mCreationTime;

        public override object Tag
        {
            get
            {
                object a = bc.WaypointTag_t.Waypoint(this.Key);
                return a;
            }
        }

        /// <summary>
        /// Returns the stored description string unchanged.
        /// </summary>
        public string Description
        {
            get
            {
                string a = this.mDescription;
                return a;
            }
        }
    }
}
