/*
 * Exposes the update model, with install and check commands, for a view to bind.
 */
namespace AppLifeCycle {
    using System.Windows.Input;

    public interface UpdateViewModelIntf_t {

        UpdateModel_t SoftwareUpdate { get; }
        ICommand InstallCommand { get; }
        ICommand CheckCommand { get; }
    }
}
