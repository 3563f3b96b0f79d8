/*
 * Declares a parameterless callback type for area-avoidance notifications.
 */
namespace bc
{
	internal delegate void AreaAvoidancesEventHandler_t();
}
