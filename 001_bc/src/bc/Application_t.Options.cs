namespace bc
{
	internal partial class Application_t
	{
		/// <summary>The application options, held by the user settings.</summary>
		public ApplicationOptions_t ApplicationOptions
		{
			get { return Module1.GetUserSettings().ApplicationOptions; }
		}
	}
}
