namespace bc
{
	/// <summary>
	/// The adventure playback's state as the animator's state word holds it: playing is the
	/// running bit (AnimatorStateBits_t.Running); a zeroed animator is stopped.
	/// </summary>
	internal enum PlayerState_t
	{
		eStopped = 0,
		ePlaying = 1
	}
}
