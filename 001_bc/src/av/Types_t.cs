/*
 * Stores a display feature type and an item type as plain integers.
 */
namespace av
{
   class Types_t
   {
      private int mDisplayFeatureType;
      private int mItemType;

      /// <summary>
      /// Both enum arguments are cast to int, so callers compare numbers rather than enum members.
      /// </summary>
      public Types_t(map.DisplayFeature_t.DisplayFeatureType_t aDisplayFeatureType, mpl.Items_t aItemType)
      {
         mDisplayFeatureType = (int)aDisplayFeatureType;
         mItemType = (int)aItemType;
      }

      public int DisplayFeatureType
      {
         get { return mDisplayFeatureType; }
      }

      public int ItemType
      {
         get { return mItemType; }
      }
   }
}
