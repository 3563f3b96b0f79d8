/*
 * Declares a CloudStorageDeviceCreated event of type CloudStorageDeviceCreated_t; its constructor
 * does nothing.
 */
namespace bc {
    #region Using Directives

    using System.Windows;

    #endregion

    internal class CloudStorageManagerEvents_t {
        public event CloudStorageDeviceCreated_t CloudStorageDeviceCreated;

        public CloudStorageManagerEvents_t() {
        }
    }
}
