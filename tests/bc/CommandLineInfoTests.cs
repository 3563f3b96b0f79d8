extern alias bcapp;
using System.IO;
using bcapp::bc;
using Xunit;

namespace Tests.bc {
	public class CommandLineInfoTests {
		[Fact]
		public void SwitchesAreReadCaseInsensitively() {
			var vInfo = new CommandLineInfo_t(new[] { "/resetoptions", "/SLAVE", "/AllowMultipleInstances", "/debug", "/Disable3D" });
			Assert.True(vInfo.ResetOptions);
			Assert.True(vInfo.SlaveMode);
			Assert.True(vInfo.AllowMultipleInstances);
			Assert.True(vInfo.DebugMode);
			Assert.True(vInfo.Disable3dView);
		}

		[Fact]
		public void MapValuesFollowTheirSwitchAndBaseMapComesFirst() {
			var vInfo = new CommandLineInfo_t(new[] { "/BaseMap", "/MapFile", "a.img", "b.img", "/MapFile", "c.img", "/BaseMap", "/Debug", "d.img" });
			Assert.Equal(new[] { "a.img", "d.img" }, vInfo.BaseMapsFromFile);
			Assert.Equal(new[] { "b.img", "c.img" }, vInfo.MapsFromFile);
		}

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
