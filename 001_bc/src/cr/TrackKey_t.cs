/*
 * Row data for a track in the folder data list cache. Tag fetches the track for this Key on each
 * read. The getters return the stored point count, length, area, average speed and colour as they
 * are.
 */
namespace cr
{
    internal class TrackKey_t : bc.FolderDataListCache_t.KeyTag_t
    {
        /// <summary>
        /// Unsigned, so the point count can never be negative.
        /// </summary>
        private uint mPointCount;
        private clr.vp mStartTime;
        private clr.vq mElapsedTime;
        private double mLength;
        private double mArea;
        private double mAvgSpeed;
        private gdb.Color_t mColor;

        public override object Tag
        {
            get
            {
                // Resolved from Key on every read instead of being stored alongside the other
                // values.
                object a = bc.TrackTag_t.Track(this.Key);
                return a;
            }
        }

        public uint PointCount
        {
            get
            {
                uint a = this.mPointCount;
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

        public double Area
        {
            get
            {
                double a = this.mArea;
                return a;
            }
        }

        public double AvgSpeed
        {
            get
            {
                double a = this.mAvgSpeed;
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
