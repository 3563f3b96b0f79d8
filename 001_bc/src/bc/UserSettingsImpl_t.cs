/*
 * Opens the modal options dialog. Each Show method builds a fresh dialog through
 * CreateOptionDialog, opens it on a panel chosen by key, then disposes it. The panel keys start
 * empty and are overwritten with each build, so a Show method always passes keys from the dialog
 * it is showing.
 */
using System;
using System.Windows.Forms;

namespace bc {
  partial class UserSettingsImpl_t {

    private ApplicationOptions_t mOptions;
    private string               mActivityProfilesPanelKey;
    private string               mUnitsPanelKey;
    private string               mDeviceTransferPanelKey;

    public UserSettingsImpl_t(ApplicationOptions_t aOptions) {
      mOptions = aOptions;
      // Empty until the first dialog is built. Every Show method builds one before reading a key.
      mActivityProfilesPanelKey = String.Empty;
      mUnitsPanelKey = string.Empty;
      mDeviceTransferPanelKey = String.Empty;
    }

    public void ShowDialog() {
      OptionsForm_t optionsForm = CreateOptionDialog();
      // Opens without a panel key, unlike the panel-specific methods.
      optionsForm.ShowDialog();
      optionsForm.Dispose();
    }

    public void ShowActivityProfilesPanel() {
      OptionsForm_t optionsForm = CreateOptionDialog();
      optionsForm.ShowDialog(mActivityProfilesPanelKey);
      optionsForm.Dispose();
    }

    public void ShowActivityProfilesPanel(int aProfileId) {
      // The profile is passed in, and the device stays unset.
      OptionsForm_t optionsForm = CreateOptionDialog(aProfileId, null);
      optionsForm.ShowDialog(mActivityProfilesPanelKey);
      optionsForm.Dispose();
    }

    public void ShowDeviceTransferPanel(uint? aUnitId) {
      // A null unit id is handed to the device transfer panel as it is.
      OptionsForm_t optionsForm = CreateOptionDialog(null, aUnitId);
      optionsForm.ShowDialog(mDeviceTransferPanelKey);
      optionsForm.Dispose();
    }

    /// <summary>
    /// The dialog with every options panel; the activity profiles panel opens on the given
    /// profile (else the selected one), the device transfer panel on the given device. The panel
    /// keys are those the dialog hands back.
    /// </summary>
    private OptionsForm_t CreateOptionDialog(int? aProfileId = null, uint? aUnitId = null) {
      OptionsForm_t optionsForm = new OptionsForm_t(mOptions);
      optionsForm.AddPanel(new GeneralOptionPanel_t());
      optionsForm.AddPanel(new DisplayOptionPanel_t());
      mUnitsPanelKey = optionsForm.AddPanel(new UnitsOptionPanel_t());
      // Without a profile id, the panel is made without one. Both forms use the shared
      // UnitsEvents_t instance.
      mActivityProfilesPanelKey = optionsForm.AddPanel(aProfileId.HasValue
        ? new ActivityProfilesOptionsPanel_t(NativeInterop.Singleton_t<UnitsEvents_t>.Instance, aProfileId.Value)
        : new ActivityProfilesOptionsPanel_t(NativeInterop.Singleton_t<UnitsEvents_t>.Instance));
      mDeviceTransferPanelKey = optionsForm.AddPanel(new DeviceTransferOptionPanel_t(aUnitId));
      return optionsForm;
    }

    public void ShowUnitsPanel() {
      OptionsForm_t optionsForm = CreateOptionDialog();
      optionsForm.ShowDialog(mUnitsPanelKey);
      optionsForm.Dispose();
    }
  }
}
