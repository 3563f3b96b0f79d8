/*
 * Declares a parameterless callback type for cache size changes.
 */
namespace bc
{
	#region Public Events

	internal delegate void CacheSizeChangedHandler();
	#endregion
}
