/*
 * Declares a parameterless callback type for balloon changes.
 */
namespace bc
{
	#region Public Events

	internal delegate void BalloonsChangedHandler_t();
	#endregion
}
