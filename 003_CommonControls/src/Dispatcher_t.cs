namespace Common
{
  /// <summary>
  /// The program's one dispatcher, which the main program hands out through
  /// Module1.GetDispatcher. Nothing calls more of it than its instance.
  /// </summary>
  public sealed class Dispatcher_t
  {
    private static readonly Dispatcher_t mInstance = new Dispatcher_t();

    private Dispatcher_t()
    {
    }

    public static Dispatcher_t Instance
    {
      get
      {
        return mInstance;
      }
    }
  }
}
