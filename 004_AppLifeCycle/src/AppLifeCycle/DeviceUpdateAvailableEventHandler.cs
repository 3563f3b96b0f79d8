/*
 * Defines the handler signature for events that carry DeviceUpdateAvailableEventArgs_t.
 */
namespace AppLifeCycle {
    public delegate void DeviceUpdateAvailableEventHandler_t(
        object aSender, DeviceUpdateAvailableEventArgs_t aArgs);
}
