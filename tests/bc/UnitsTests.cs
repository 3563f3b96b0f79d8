extern alias bcapp;
using System;
using Xunit;

namespace Tests.bc {
	/// <summary>Measurements shown and typed in the user's units (001_bc/src/Native/Module1.Units.cs).</summary>
	[Collection("Units")]
	public class UnitsTests : IDisposable {
		private readonly bool mMetric = bcapp::Module1.UnitsAreMetric;

		public void Dispose() {
			bcapp::Module1.UnitsAreMetric = mMetric;
		}

		[Fact]
		public void DistancesSwitchToTheLargerUnitAtItsThreshold() {
			bcapp::Module1.UnitsAreMetric = true;
			Assert.Equal(999.ToString() + " m", bcapp::Module1.FormatDistance(999));
			Assert.Equal(2.5.ToString("0.00") + " km", bcapp::Module1.FormatDistance(2500));
			bcapp::Module1.UnitsAreMetric = false;
			Assert.Equal("328 ft", bcapp::Module1.FormatDistance(100));
			Assert.Equal(1.0.ToString("0.00") + " mi", bcapp::Module1.FormatDistance(1609.344));
		}

		[Fact]
		public void TemperaturesAndSpeedsConvertFromTheDataUnits() {
			bcapp::Module1.UnitsAreMetric = false;
			Assert.Equal(212.0.ToString("0.0") + " °F", bcapp::Module1.FormatTemperature(100));
			Assert.Equal(22.4.ToString("0.0") + " mph", bcapp::Module1.FormatSpeed(10));
		}

		[Fact]
		public void ANamedUnitWinsOverTheUsersUnit() {
			bcapp::Module1.UnitsAreMetric = true;
			Assert.Equal(2000.0, bcapp::Module1.ParseDistance("2"), 6);
			Assert.Equal(3218.688, bcapp::Module1.ParseDistance("2 mi"), 6);
			Assert.Equal(30.48, bcapp::Module1.ParseElevation("100ft"), 6);
			Assert.Equal(100.0, bcapp::Module1.ParseTemperature("212 °F"), 6);
			bcapp::Module1.UnitsAreMetric = false;
			Assert.Equal(3.048, bcapp::Module1.ParseDepth("10"), 6);
			Assert.Equal(0.0, bcapp::Module1.ParseTemperature("32"), 6);
		}

		[Theory]
		[InlineData("abc")]
		[InlineData("")]
		[InlineData("5 parsecs")]
		public void TextThatIsNoMeasurementThrowsFormatException(string aText) {
			Assert.Throws<FormatException>(() => bcapp::Module1.ParseDistance(aText));
		}
	}
}
