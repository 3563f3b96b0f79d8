/*
 * Tag for a POI filter entry: it keeps the item number and shows the item's converted name as its
 * text.
 */
using mpl;


namespace cj {
    internal class PoiFilterTag_t {

        private int mItem;
        private string mName;

        public unsafe PoiFilterTag_t( ItemLabel_t* aItem ) {
            mItem = aItem->Item;
            // The name is converted once at construction; later changes to the native item are not
            // seen.
            mName = Module1.NativeToManaged( &aItem->ItemInfo );

            return;
        }
        public int Item {
            get {
                return mItem;
            }
        }

        //  Virtual functions
        public override string ToString() {
            return mName;
        }
    }
}
