/*
 * Declares seven callback types for an adventure-mode animator. Bearing comes as a vector pointer,
 * and distance, speed and the speed multiplier come as doubles. Position comes as a distance, a
 * position pointer and a bearing. The last two are media points to pause on and a no-argument
 * signal.
 */
namespace bc
{
	#region Public Events

	internal unsafe delegate void AdventureModeAnimatorBearingHandler_t(Geometry.Vector_t *aVector);
	internal delegate void AdventureModeAnimatorDistanceHandler_t(double aDistance);
	internal delegate void AdventureModeAnimatorHandler_t();
	internal unsafe delegate void AdventureModeAnimatorPauseForMediaHandler_t(Standard.MediaPointList *aMediaPoints);
	/// <summary>
	/// Bearing arrives here as a double, unlike the bearing handler above, which takes a vector
	/// pointer.
	/// </summary>
	internal unsafe delegate void AdventureModeAnimatorPositionHandler_t(double aCurrentDistance, Geometry.Position_t *aPosition, double aBearing);
	internal delegate void AdventureModeAnimatorSpeedHandler_t(double aSpeed);
	internal delegate void AdventureModeAnimatorSpeedMultiplierHandler_t(double aSpeedMultiplier);
	#endregion
}
