namespace bc
{
	/// <summary>How the birds-eye imagery shows on the map; a MapBirdsEyeDisplayTypeTag_t pairs one with its name in a list.</summary>
	internal enum MapBirdsEyeDisplayType_t
	{
	}
}
