/*
 * Checks that CommandLineInfo_t keeps only arguments naming existing files as inputs, and that a
 * lone "/MapFile" argument yields no map files.
 */
extern alias bcapp;
using System.IO;
using bcapp::bc;
using Xunit;

namespace Tests.bc {
	public class CommandLineInfoTests {
		[Fact]
		public void OnlyExistingFilesAreTakenAsInput() {
			string vPath = Path.GetTempFileName();
			try {
				var vInfo = new CommandLineInfo_t(new[] { vPath, Path.Combine(Path.GetTempPath(), "no-such-file.gpx"), "/MapFile" });
				Assert.Equal(new[] { vPath }, vInfo.InputFilePaths);
				Assert.Empty(vInfo.MapsFromFile);
			} finally {
				File.Delete(vPath);
			}
		}
	}
}
