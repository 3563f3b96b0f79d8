/*
 * Copies a native provider's name and the ushort id stored 24 bytes into it; ToString returns the
 * name.
 */
#region

using gcs;
using std;

#endregion

namespace u;

internal class ProviderTag_t
{
	private string mName;

	private ushort mId;

	public ushort Id => mId;

	public unsafe ProviderTag_t(Provider_t* aProvider)
	{
		mName = Module1.ToManagedStringOrNull((ha*)aProvider);
		mId = *(ushort*)((ulong)(nint)aProvider + 24uL);
	}

	public override string ToString()
	{
		return mName;
	}
}
