/*
 * Copies the label record's int at offset 0 and its native string at offset 4; ToString returns
 * that name.
 */
using clr;
using std;

namespace cn
{
   class PoiFilterTag_t
   {
   private int mItem;
   private string mName;
   public unsafe PoiFilterTag_t(mpl.ItemLabel_t* aItem)
   {
   mItem = *((int*)aItem);
   mName = Module1.ToManagedStringOrNull((ha*)((sbyte*)aItem+4));
   }
   public int Item
   {
   get {
      return mItem;
      }
   }
   public override string ToString()
   {
   return mName;
   }
   }
}
