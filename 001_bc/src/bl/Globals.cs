/*
 * Holds two display tags for view settings: a zoom level named from a native string, and a pitch
 * angle whose text comes from a localized resource.
 */
namespace bl
{
    internal class ZoomTag_t
    {
        private uint mZoomLevel;
        private string mName;

        public unsafe ZoomTag_t(uint aZoomLevel, std.fu* aName)
        {
            mZoomLevel = aZoomLevel;
            // The name is copied into a managed string here, so the tag keeps no reference to
            // aName.
            mName = Module1.ToManagedStringOrNull(aName);
        }

        public uint ZoomLevel
        {
            get
            {
                return mZoomLevel;
            }
        }

        public override string ToString()
        {
            return mName;
        }
    }

    internal class PitchTag_t
    {
        private int mPitch;

        public PitchTag_t(int aPitch)
        {
            mPitch = aPitch;
        }

        public int Pitch
        {
            get
            {
                return mPitch;
            }
        }

        public override string ToString()
        {
            // The resource stored under the key "{0} Degrees" is used as the format string. If it
            // holds that same text, a pitch of 30 shows as "30 Degrees".
            string ret_ = string.Format(Module1.GetResourceManager().GetString("{0} Degrees"), mPitch);
            return ret_;
        }
    }
}
