/*
 * Declares six animator callback types. They match the adventure-mode set, except that time comes
 * as a managed string and there is no pause-for-media or speed-multiplier handler.
 */
namespace bc
{
	#region Public Events

	internal unsafe delegate void AnimatorBearingHandler_t(Geometry.Vector_t *aVector);
	internal delegate void AnimatorDistanceHandler_t(double aDistance);
	internal delegate void AnimatorHandler_t();
	internal unsafe delegate void AnimatorPositionHandler_t(double aCurrentDistance, Geometry.Position_t *aPosition, double aBearing);
	internal delegate void AnimatorSpeedHandler_t(double aSpeed);
	internal delegate void AnimatorTimeHandler_t(string aTime);
	#endregion
}
