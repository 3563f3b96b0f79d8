/*
 * Key for a track list entry. Tag looks up the track for the inherited key through TrackTag_t on
 * every read. The properties return the point count, description, length, area, average speed and
 * color stored in the key.
 */
using System;
using System.Windows.Forms;

using bc;
using gdb;
using clr;

namespace af
{
	internal class TrackKey_t : FolderDataListCache_t.KeyTag_t
	{
        /// <summary>
        /// These fields are only read here; nothing in this class assigns them.
        /// </summary>
        private UInt32 mPointCount;
        private String mDescription;
        private amc mStartTime;
        private jo mElapsedTime;
        private Double mLength;
        private Double mArea;
        private Double mAvgSpeed;
        private Color_t mColor;

        unsafe public override Object Tag
        {
            get
            {
                return TrackTag_t.Track( mKey );
            }
        }

        public UInt32 PointCount
        {
            get { return mPointCount; }
        }

        public string Description
        {
            get { return mDescription; }
        }

        public Double Length
        {
            get { return mLength; }
        }

        public Double Area
        {
            get { return mArea; }
        }

        public Double AvgSpeed
        {
            get { return mAvgSpeed; }
        }

        public Color_t Color
        {
            get { return mColor; }
        }
	}
}
