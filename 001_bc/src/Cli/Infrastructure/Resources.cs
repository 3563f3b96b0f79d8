using System.Globalization;

namespace Cli.Infrastructure
{
	/// <summary>The culture the user interface's resources are read in.</summary>
	internal static class Resources
	{
		public static CultureInfo GetCultureInfo()
		{
			return CultureInfo.CurrentUICulture;
		}
	}
}
