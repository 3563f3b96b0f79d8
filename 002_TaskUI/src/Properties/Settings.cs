namespace TaskUI.Properties
{
  /// <summary>
  /// The dialog's user settings; it holds no values of its own yet.
  /// </summary>
  internal sealed partial class Settings : global::System.Configuration.ApplicationSettingsBase
  {
    private static Settings defaultInstance = ((Settings)(global::System.Configuration.ApplicationSettingsBase.Synchronized(new Settings())));

    public static Settings Default
    {
      get { return defaultInstance; }
    }
  }
}
