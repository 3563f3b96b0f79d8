/*
 * Exception that carries a DLL path through DllPath; its message stays the base default.
 */
namespace bq
{
  internal class VersionMismatch_t : System.Exception
  {
    public VersionMismatch_t(string aDllPath)
    {
      mDllPath = aDllPath;
    }

    public string DllPath
    { get { return mDllPath; } }

    protected string mDllPath;
  }
}
