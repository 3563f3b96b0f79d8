// Stand-in for the online photo album service's client (its sign-in and album feeds). The service
// can't be had here: sign-in is always refused, so every login fails through the photo share
// module's own failure path and no album is read or photo uploaded.
namespace Google.GData.Photos
{
	internal class PicasaService
	{
		private readonly string mApplicationName;
		private string mUserName;

		public PicasaService(string aApplicationName)
		{
			mApplicationName = aApplicationName;
		}

		public void setUserCredentials(string aUserName, string aPassword)
		{
			mUserName = aUserName;
		}

		/// <summary>Always refused: there is no service to sign in to.</summary>
		public string QueryClientLoginToken()
		{
			throw new System.Security.Authentication.AuthenticationException(
				"The photo service could not sign in " + mUserName + " for " + mApplicationName + ".");
		}
	}
}
