/*
 * Declares a parameterless callback type for changes to the base station contacts cache.
 */
namespace bc
{
	internal delegate void BaseStationContactsCacheChangedHandler();
}
