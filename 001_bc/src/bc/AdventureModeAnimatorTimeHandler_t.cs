/*
 * Declares an unsafe callback that receives the time as a native string pointer rather than a
 * managed string.
 */
namespace bc
{
	#region Public Events

	internal unsafe delegate void AdventureModeAnimatorTimeHandler_t(Standard.NativeString *aTime);
	#endregion
}
