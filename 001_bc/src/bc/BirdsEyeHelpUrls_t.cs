namespace bc
{
	/// <summary>Help topics of the BirdsEye imagery wizard, as Module1.ShowHelp opens them.</summary>
	internal static class BirdsEyeHelpUrls_t
	{
		public const string GettingStarted = "BirdsEye/GettingStarted.htm";
		public const string ShopOnline = "BirdsEye/Subscriptions.htm";
	}
}
