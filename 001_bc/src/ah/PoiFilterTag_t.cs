/*
 * Copies a native label's leading int into Item and the native string four bytes after it into the
 * text ToString returns.
 */
namespace ah
{
	internal class PoiFilterTag_t
	{
		private int mItem;
		private string mName;

		public unsafe PoiFilterTag_t(MapFeatures.ItemLabel_t* aItem)
		{
			mItem = *(int*)aItem;
			mName = Module1.ToManagedString((Standard.NativeString*)((byte*)aItem + 4));
		}

		public int Item
		{
			get { return mItem; }
		}

		public override string ToString()
		{
			return mName;
		}
	}
}
