using System;
using System.Windows.Forms;

namespace bc {
  partial class UserSettingsImpl_t {

    private ApplicationOptions_t mOptions;
    private string               mActivityProfilesPanelKey;
    private string               mUnitsPanelKey;
    private string               mDeviceTransferPanelKey;

    /// <summary>
    /// The three panel keys start as empty strings.
    /// </summary>
    public UserSettingsImpl_t(ApplicationOptions_t aOptions) {
      mOptions = aOptions;
      mActivityProfilesPanelKey = String.Empty;
      mUnitsPanelKey = string.Empty;
      mDeviceTransferPanelKey = String.Empty;
    }

    /// <summary>
    /// Each call builds a fresh dialog and disposes it once the modal ShowDialog returns, since a
    /// form shown modally is not disposed when it closes.
    /// </summary>
    public void ShowDialog() {
      OptionsForm_t optionsForm = CreateOptionDialog();
      optionsForm.ShowDialog();
      optionsForm.Dispose();
    }

    public void ShowActivityProfilesPanel() {
      OptionsForm_t optionsForm = CreateOptionDialog();
      // Opens at the panel named by the stored key.
      optionsForm.ShowDialog(mActivityProfilesPanelKey);
      optionsForm.Dispose();
    }

    public void ShowUnitsPanel() {
      OptionsForm_t optionsForm = CreateOptionDialog();
      optionsForm.ShowDialog(mUnitsPanelKey);
      optionsForm.Dispose();
    }
  }
}
