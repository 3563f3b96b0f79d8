/*
 * Wraps a native item label as an integer id and a managed name, and ToString returns the name.
 */
using std;

namespace bv
{
    class PoiFilterTag_t
    {
        private int mItem;
        private string mName;

        /// <summary>
        /// Both values are read once here, so later changes to the native label are not seen.
        /// </summary>
        public unsafe PoiFilterTag_t(mpl.ItemLabel_t* aItem)
        {
            mItem = (int)Module1.acgq(aItem);
            mName = Module1.ToManagedStringOrNull(Module1.acgp(aItem));
        }

        public int Item
        {
            get
            {
                return mItem;
            }
        }

        public override string ToString()
        {
            string name = mName;
            return name;
        }

    }
}
