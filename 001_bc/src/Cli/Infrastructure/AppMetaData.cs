using System;
using System.Reflection;

namespace Cli.Infrastructure
{
	/// <summary>The application's name and version, as its assembly states them.</summary>
	internal static class AppMetaData
	{
		public static string ProductName
		{
			get { return System.Windows.Forms.Application.ProductName; }
		}

		public static Version Version
		{
			get { return typeof(AppMetaData).Assembly.GetName().Version; }
		}

		/// <summary>Major.minor.build, as stored in the options for the next start to compare.</summary>
		public static string FormattedVersion
		{
			get { return Version.ToString(3); }
		}
	}
}
