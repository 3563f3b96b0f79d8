/*
 * Key for a route list entry. Tag resolves the inherited key to a route through RouteTag_t each
 * time it is read. The other properties return the profile name, description, length, bearing, via
 * point count and color stored in the key's fields.
 */
using System;
using System.Windows.Forms;

using bc;
using gdb;
using clr;

namespace af
{
	internal class RouteKey_t : FolderDataListCache_t.KeyTag_t
	{
        /// <summary>
        /// These fields are only read here, through the properties below; nothing in this class
        /// assigns them.
        /// </summary>
        String mDescription;
        String mProfileName;
        Double mLength;
        jo mTime;
        Double mBearingDegrees;
        UInt32 mViaPointCount;
        Color_t mColor;

        unsafe public override Object Tag
        {
            get
            {
                return RouteTag_t.Route( mKey );
            }
        }

		/// <summary>
		/// For Route based collections only we return a different name.
		/// </summary>
		public string ProfileName
		{
			get { return mProfileName; }
		}

        public string Description
        {
            get { return mDescription; }
        }

        public Double Length
        {
            get { return mLength; }
        }

        public Double BearingDegrees
        {
            get { return mBearingDegrees; }
        }

        public UInt32 ViaPointCount
        {
            get { return mViaPointCount; }
        }

        public Color_t Color
        {
            get { return mColor; }
        }
	}
}
