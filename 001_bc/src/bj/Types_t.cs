/*
 * Stores a display feature type and an item type as plain ints, cast from their enum values when
 * constructed, and exposes both read-only.
 */
namespace bj
{
    class Types_t
    {
        private int mDisplayFeatureType;
        private int mItemType;

        public Types_t(map.DisplayFeature_t.DisplayFeatureType_t aDisplayFeatureType, mpl.Items_t aItemType)
        {
            mDisplayFeatureType = (int)aDisplayFeatureType;
            mItemType = (int)aItemType;
        }

        public int DisplayFeatureType
        {
            get
            {
                return mDisplayFeatureType;
            }
        }

        public int ItemType
        {
            get
            {
                return mItemType;
            }
        }

    } // Types_t
} // bj
