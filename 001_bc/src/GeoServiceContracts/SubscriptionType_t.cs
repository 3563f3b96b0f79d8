namespace gcs
{
	/// <summary>
	/// Kind of imagery subscription of the signed-in account. The code names the subscription by
	/// area (square kilometres) and by credit (a la carte) in two spellings; each pair is one value.
	/// </summary>
	public enum SubscriptionType_t
	{
		NONE = 0,
		ELITE = 1,
		SubscriptionTypeSquareKilometers = ELITE,
		POINTS_A_LA_CARTE = 2,
		SubscriptionTypeAreaCredit = POINTS_A_LA_CARTE,
		eBirdsEyeImageryDigitalGlobe = 3,
		eBirdsEyeImageryDivERSDotC2P = 4
	}
}
