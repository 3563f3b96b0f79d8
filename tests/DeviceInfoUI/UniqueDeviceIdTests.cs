using DeviceInfoUI.Model;
using Xunit;

namespace Tests.DeviceInfoUI {
	public class UniqueDeviceIdTests {
		static UniqueDeviceId_t Id( uint? aDeviceId, string aVolumePrefix, string aCardId ) {
			return new UniqueDeviceId_t { DeviceId = aDeviceId, VolumePrefix = aVolumePrefix, CardId = aCardId };
		}

		[Fact]
		public void IdsWithTheSameFieldsAreEqualAndHashAlike() {
			Assert.True(Id(7, "E:", "card1").Equals(Id(7, "E:", "card1")));
			Assert.Equal(Id(7, "E:", "card1").GetHashCode(), Id(7, "E:", "card1").GetHashCode());
			// Two absent device IDs match: removable media is told apart by its volume prefix.
			Assert.True(Id(null, "F:", "").Equals(Id(null, "F:", "")));
		}
	}
}
