/*
 * Declares a parameterless callback type for display cache changes.
 */
namespace bc
{
	#region Public Events

	internal delegate void DisplayCacheChangedHandler();
	#endregion
}
