/*
 * Pairs a detail level with its display name, converted from a native string that may give null;
 * ToString returns that name, null included.
 */
namespace be
{

internal class DetailLevelTag_t
{
    public unsafe DetailLevelTag_t(int aDetailLevel, Standard.NativeString* aName)
    {
        this.mDetailLevel = aDetailLevel;
        this.mName = Module1.ToManagedStringOrNull(aName);
    }

    public int DetailLevel
    {
        get
        {
            return mDetailLevel;
        }
    }

    public override string ToString()
    {
        return mName;
    }

    private int mDetailLevel;
    private string mName;
}

}
