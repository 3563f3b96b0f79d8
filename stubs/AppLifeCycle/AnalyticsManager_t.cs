// Stand-in for the usage analytics service, which is not part of this code: it is started and
// stopped with the application, and the usage it is given is dropped, never sent.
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

  /// <summary>
  /// What the program records for analytics.
  /// </summary>
  public static class Analytics
  {
    public static void RecordUsageData(string aEvent, string aValue = null)
    {
    }

    public static void RecordHeavyUsageData(string aEvent)
    {
    }

    /// <summary>
    /// Without the service there is no privacy policy page to link to.
    /// </summary>
    public static string LocalizedPrivacyPolicyUrl()
    {
      return string.Empty;
    }
  }
}
