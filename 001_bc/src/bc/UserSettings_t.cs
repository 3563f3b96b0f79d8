/*
 * Provides the single application-wide settings object, created lazily on first access to
 * Instance. Its constructor relies on the base class having already loaded the options and set the
 * first-run flags. After an upgrade it migrates four more option sets, after an install or upgrade
 * it runs the periodic checks, and it then creates the implementation object that the Show methods
 * forward to. The properties read and write ApplicationOptions directly and mostly raise a
 * matching event, but none of them saves the options.
 */
namespace bc
{
  internal class UserSettings_t : UserSettingsBase_t
  {

    /// <summary>
    /// Lock object used only by Instance while it creates the singleton.
    /// </summary>
    private static readonly object mSyncLock = new object();

    /// <summary>
    /// Handlers receive the previous mode first and the new mode second.
    /// </summary>
    public delegate void AppDisplayModeChangedHander(AppDisplayMode_t aOldAppDisplayMode, AppDisplayMode_t aAppDisplayMode);
    public event AppDisplayModeChangedHander AppDisplayModeChanged;
    protected void raise_AppDisplayModeChanged(AppDisplayMode_t value0, AppDisplayMode_t value1)
    {
      AppDisplayModeChangedHander temp = AppDisplayModeChanged;
      if (temp != null) { temp(value0, value1); }
    }
    public event UserSettingsEventHandler_t OnScreenControlViewModeChanged;
    protected void raise_OnScreenControlViewModeChanged()
    {
      UserSettingsEventHandler_t temp = OnScreenControlViewModeChanged;
      if (temp != null) { temp(); }
    }
    public delegate void RemovableMediaTransferModeChangedHandler(RemovableMediaTransferMode_t aTransferMode);
    public event RemovableMediaTransferModeChangedHandler RemovableMediaTransferModeChanged;
    protected void raise_RemovableMediaTransferModeChanged(RemovableMediaTransferMode_t value0)
    {
      RemovableMediaTransferModeChangedHandler temp = RemovableMediaTransferModeChanged;
      if (temp != null) { temp(value0); }
    }
    public event UserSettingsEventHandler_t RoutesCenterMapChanged;
    protected void raise_RoutesCenterMapChanged()
    {
      UserSettingsEventHandler_t temp = RoutesCenterMapChanged;
      if (temp != null) { temp(); }
    }
    public event UserSettingsEventHandler_t RoutesAdvancedViewChanged;
    protected void raise_RoutesAdvancedViewChanged()
    {
      UserSettingsEventHandler_t temp = RoutesAdvancedViewChanged;
      if (temp != null) { temp(); }
    }
    public event UserSettingsEventHandler_t AllowOnlineSearchChanged;
    protected void raise_AllowOnlineSearchChanged()
    {
      UserSettingsEventHandler_t temp = AllowOnlineSearchChanged;
      if (temp != null) { temp(); }
    }
    public event UserSettingsEventHandler_t AreaAvoidancesVisibleChanged;
    protected void raise_AreaAvoidancesVisibleChanged()
    {
      UserSettingsEventHandler_t temp = AreaAvoidancesVisibleChanged;
      if (temp != null) { temp(); }
    }
    public event UserSettingsEventHandler_t MapToolTipSettingChanged;
    protected void raise_MapToolTipSettingChanged()
    {
      UserSettingsEventHandler_t temp = MapToolTipSettingChanged;
      if (temp != null) { temp(); }
    }

    #region Internal Methods
    /// <summary>
    /// The base constructor has already run, so the first-run flags are settled before this body
    /// reads them.
    /// </summary>
    private UserSettings_t()
    {
      // Clear settings implementation
      mImpl = null;
      // If both flags are false, the base found a recorded version, so no migration or periodic
      // checks run.
      if (IsFirstRunAfterInstall || IsFirstRunAfterUpgrade)
      {
        // Migrate the view configurations on upgrade.
        if (IsFirstRunAfterUpgrade)
        {
          // Each set follows the same order: Upgrade pulls in the previous version's values, then
          // Save persists them.
          DisplayGroupManagerOptions_t displayManagerOptions = new DisplayGroupManagerOptions_t();
          displayManagerOptions.Upgrade();
          displayManagerOptions.Save();
          
          FindOptions_t findOptions = new FindOptions_t();
          findOptions.Upgrade();
          findOptions.Save();

          FolderDataListHeaderOptions_t folderDataListHeaderOptions = new FolderDataListHeaderOptions_t();
          folderDataListHeaderOptions.Upgrade();
          folderDataListHeaderOptions.Save();

          PrintOptions_t printOptions = new PrintOptions_t();
          printOptions.Upgrade();
          printOptions.Save();
        }

        // Runs only on the first start after an install or upgrade.
        PerformPeriodicChecks();
      }

      // mImpl is null until this line, so the forwarding Show methods depend on construction
      // having finished.
      mImpl = new UserSettingsImpl_t(ApplicationOptions);
      // The measurement options are applied on every construction, not only after an install or
      // upgrade.
      new MeasurementOptions_t(ApplicationOptions).Apply();
     }
    #endregion

    public static UserSettings_t Instance
    {
      get
      {
        // Double-checked locking: the outer test skips the lock once the instance exists, and the
        // inner test stops two threads that both saw null from each creating an instance.
        if( mInstance == null)
        {
          lock(mSyncLock)
          {
            if( mInstance == null)
            {
              mInstance = new UserSettings_t();
            }
          }
        }
        return mInstance;
      }
    }

    public AppDisplayMode_t AppDisplayMode
    {
      get
      {
        return ApplicationOptions.AppDisplayMode;
      }
      set
      {
        // The old value is captured before the write so handlers receive both, e.g. switching from
        // mode A to mode B raises (A, B). Setting the current value raises nothing.
        AppDisplayMode_t oldAppDisplayMode = ApplicationOptions.AppDisplayMode;
        if (value != oldAppDisplayMode)
        {
          ApplicationOptions.AppDisplayMode = value;
          raise_AppDisplayModeChanged(oldAppDisplayMode, value);
        }
      }
    }

    public OnscreenControlViewMode_t OnScreenControlViewMode
    {
      get
      {
        return ApplicationOptions.ViewMode;
      }
      set
      {
        if (value != ApplicationOptions.ViewMode)
        {
          ApplicationOptions.ViewMode = value;
          raise_OnScreenControlViewModeChanged();
        }
      }
    }

    public RemovableMediaTransferMode_t RemovableMediaTransferMode
    {
      get
      {
        return ApplicationOptions.RemovableMediaTransferMode;
      }
      set
      {
        if (value != ApplicationOptions.RemovableMediaTransferMode)
        {
          ApplicationOptions.RemovableMediaTransferMode = value;
          raise_RemovableMediaTransferModeChanged(value);
        }
      }
    }

    public bool RoutesCenterMap
    {
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get
      {
        return ApplicationOptions.AutoCenterMapForRoutes;
      }
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      set
      {
        // This setter has no equality check, unlike its neighbours, so assigning the current value
        // still raises RoutesCenterMapChanged.
        ApplicationOptions.AutoCenterMapForRoutes = value;
        raise_RoutesCenterMapChanged();
      }
    }

    public bool RoutesAdvancedView
    {
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get
      {
        return ApplicationOptions.AdvancedViewForRoutes;
      }
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      set
      {
        // As with RoutesCenterMap, the event fires on every assignment, whether or not the value
        // changed.
        ApplicationOptions.AdvancedViewForRoutes = value;
        raise_RoutesAdvancedViewChanged();
      }
    }

    public bool AllowOnlineSearch
    {
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get
      {
        return ApplicationOptions.AllowOnlineSearch;
      }
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      set
      {
        if (ApplicationOptions.AllowOnlineSearch != value)
        {
          ApplicationOptions.AllowOnlineSearch = value;
          raise_AllowOnlineSearchChanged();
        }
      }
    }

    public bool AreaAvoidancesToolStripVisible
    {
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get
      {
        return ApplicationOptions.AreaAvoidancesToolStripVisible;
      }
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      set
      {
        if (ApplicationOptions.AreaAvoidancesToolStripVisible != value)
        {
          ApplicationOptions.AreaAvoidancesToolStripVisible = value;
          raise_AreaAvoidancesVisibleChanged();
        }
      }
    }

    public bool DisplayMapTooltip
    {
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get
      {
        return ApplicationOptions.DisplayMapTooltip;
      }
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      set
      {
        if (ApplicationOptions.DisplayMapTooltip != value)
        {
          ApplicationOptions.DisplayMapTooltip = value;
          raise_MapToolTipSettingChanged();
        }
      }
    }

    public int MapToolTipDelay
    {
      get
      {
        return ApplicationOptions.MapTooltipDelay;
      }
      set
      {
        if (ApplicationOptions.MapTooltipDelay != value)
        {
          // Raises the same MapToolTipSettingChanged event as DisplayMapTooltip, so the event
          // alone does not show which of the two changed.
          ApplicationOptions.MapTooltipDelay = value;
          raise_MapToolTipSettingChanged();
        }
      }
    }

    public bool Disable3dView
    {
      [return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      get
      {
        // Stored only in this field and not in ApplicationOptions, so it starts false for the
        // instance and nothing here persists it.
        return this.mDisable3DView;
      }
      [param: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
      set
      {
        this.mDisable3DView = value;
      }
    }

    public void ShowDialog()
    {
      mImpl.ShowDialog();
    }

    public void ShowActivityProfilesPanel(int aProfileId)
    {
      mImpl.ShowActivityProfilesPanel(aProfileId);
    }

    public void ShowActivityProfilesPanel()
    {
      mImpl.ShowActivityProfilesPanel();
    }

    public void ShowUnitsPanel()
    {
      mImpl.ShowUnitsPanel();
    }

    public void ShowActiveCaptainOptionsPanel()
    {
    }

    public void ShowDeviceTransferPanel(uint? aUnitId)
    {
      // A null id is passed through unchanged, although the notification handler always supplies a
      // value.
      mImpl.ShowDeviceTransferPanel(aUnitId);
    }


    public void PerformPeriodicChecks()
    {
      // The options are passed to the driver check and saved as soon as it returns.
      Module1.RefreshDriverCheck(ApplicationOptions);
      ApplicationOptions.Save();
    }

    #region Fields
    private static UserSettings_t mInstance;
    private UserSettingsImpl_t mImpl;
    private bool mDisable3DView;
    #endregion
  }
}
