using System;
using System.Configuration;
using System.IO;

namespace bc
{
	/// <summary>
	/// The per-user settings file that ApplicationOptions_t and the other option stores load from.
	/// </summary>
	internal static class AppOptionsFile_t
	{
		/// <summary>
		/// True when the file loads as configuration (a missing file loads too).
		/// </summary>
		public static bool ValidateConfigurationFile()
		{
			try
			{
				ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal);
				return true;
			}
			catch(ConfigurationErrorsException)
			{
				return false;
			}
		}

		/// <summary>
		/// True when no settings file is left afterwards.
		/// </summary>
		public static bool DeleteSettingsFile()
		{
			string vFile = null;
			try
			{
				vFile = ConfigurationManager.OpenExeConfiguration(ConfigurationUserLevel.PerUserRoamingAndLocal).FilePath;
			}
			catch(ConfigurationErrorsException e)
			{
				vFile = e.Filename;
			}
			if(string.IsNullOrEmpty(vFile) || !File.Exists(vFile))
				return true;
			try
			{
				File.Delete(vFile);
				return true;
			}
			catch(Exception)
			{
				return false;
			}
		}
	}
}
