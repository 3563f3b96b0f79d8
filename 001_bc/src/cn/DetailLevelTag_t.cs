/*
 * Pairs a detail level number with a name converted from a native string pointer at construction;
 * ToString returns that name.
 */
using std;

namespace cn
{
	class DetailLevelTag_t
	{
		private int mDetailLevel;

		private string mName;

		public int DetailLevel
		{
			get { return this.mDetailLevel; }
		}

		public unsafe DetailLevelTag_t(int aDetailLevel, hg* aName)
		{
			this.mDetailLevel = aDetailLevel;
			this.mName = Module1.ToManagedStringOrNull(aName);
		}

		public override string ToString()
		{
			return this.mName;
		}
	}
}
