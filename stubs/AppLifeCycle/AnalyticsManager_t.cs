// Stand-in for the usage analytics service, which is not part of this code: it is started and
// stopped with the application and sends nothing.
namespace AppLifeCycle
{
  internal class AnalyticsManager_t
  {
    public static AnalyticsManager_t Instance { get; } = new AnalyticsManager_t();

    public bool IsRunning { get; private set; }

    public void Initialize()
    {
      IsRunning = true;
    }

    public void Shutdown()
    {
      IsRunning = false;
    }
  }
}
