/*
 * Declares a callback that receives the display group whose ready state changed.
 */
namespace bc
{
	#region Public Events

	internal delegate void DisplayGroupReadyStateChangedHandler_t(DisplayGroup_t aDisplayGroup);
	#endregion
}
