using System;
using System.IO;

namespace Infrastructure.Logging
{
	/// <summary>
	/// Where the native code's log messages go: to the console, or appended as one line each to
	/// Log.txt in the application's local data folder. Each line carries the native log level.
	/// </summary>
	internal static class Logger
	{
		private static readonly object mLock = new object();
		private static string mLogFilePath;

		public static unsafe void LogToConsole(int aLogLevel, sbyte* aText)
		{
			Console.WriteLine(Format(aLogLevel, aText));
		}

		public static unsafe void LogToFile(int aLogLevel, sbyte* aText)
		{
			string vLine = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss ") + Format(aLogLevel, aText) + Environment.NewLine;
			lock (mLock)
			{
				File.AppendAllText(LogFilePath(), vLine);
			}
		}

		private static string LogFilePath()
		{
			if (mLogFilePath == null)
			{
				string vFolder = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), System.Windows.Forms.Application.ProductName);
				Directory.CreateDirectory(vFolder);
				mLogFilePath = Path.Combine(vFolder, "Log.txt");
			}
			return mLogFilePath;
		}

		private static unsafe string Format(int aLogLevel, sbyte* aText)
		{
			return "[" + aLogLevel + "] " + (aText == null ? string.Empty : new string(aText));
		}
	}
}
