/*
 * Declares a parameterless callback type for display filter changes.
 */
namespace bc
{
	#region Public Events

	internal delegate void DisplayFilterChangedHandler();
	#endregion
}
