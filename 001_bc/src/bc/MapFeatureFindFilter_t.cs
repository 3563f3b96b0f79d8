/*
 * Filters a point search by map feature type and subtype, which are stored as ints and cast to
 * MapFeatures.Items_t on each read.
 */
using System;

namespace bc
{
    internal class MapFeatureFindFilter_t : FindFilter_t
    {
        private int mType;
        private int mSubtype;
        public MapFeatureFindFilter_t(int aType, int aSubtype)
        : base(SearchType_t.ePoint)
        {
            this.mType = aType;
            this.mSubtype = aSubtype;
        }

        public MapFeatures.Items_t Type
        {
            get
            {
                // The cast does no range check, so any int comes back as an Items_t value.
                return (MapFeatures.Items_t)this.mType;
            }
        }

        public MapFeatures.Items_t Subtype
        {
            get
            {
                return (MapFeatures.Items_t)this.mSubtype;
            }
        }
    }
}
