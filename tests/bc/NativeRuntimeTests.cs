using Xunit;

namespace Tests.bc {
	public unsafe class NativeRuntimeTests {
		[Fact]
		public void HeapBlocksLieBelow2GbAreZeroedAndReusedAfterDelete() {
			byte* vFirst = (byte*)Module1.@new(24);
			byte* vSecond = (byte*)Module1.@new(24);
			Assert.True((ulong)vFirst < 0x80000000UL && (ulong)vSecond < 0x80000000UL);
			Assert.True(vSecond - vFirst >= 32 || vFirst - vSecond >= 32);
			for (int vIndex = 0; vIndex < 24; vIndex++) {
				Assert.Equal(0, vFirst[vIndex]);
				vFirst[vIndex] = 0xAB;
			}
			Module1.delete((int)vFirst);
			byte* vAgain = (byte*)Module1.@new(20);
			Assert.True(vAgain == vFirst);
			Assert.Equal(0, vAgain[0]);
			Module1.delete((int)vAgain);
			Module1.delete((int)vSecond);
		}

		[Fact]
		public void LargeBlocksGetTheirOwnLowMapping() {
			byte* vLarge = (byte*)Module1.@new(3u << 20);
			Assert.True((ulong)vLarge + (3u << 20) <= 0x80000000UL);
			vLarge[(3 << 20) - 1] = 7;
			Module1.delete((int)vLarge);
		}

		[Fact]
		public void MemmoveCopiesOverlappingRangesAsIfThroughATemporary() {
			byte* vBuffer = stackalloc byte[8];
			for (int vIndex = 0; vIndex < 8; vIndex++) {
				vBuffer[vIndex] = (byte)vIndex;
			}
			Assert.True(Module1.memmove(vBuffer + 2, vBuffer, 5) == vBuffer + 2);
			Assert.Equal(new byte[] { 0, 1, 0, 1, 2, 3, 4, 7 }, new[] { vBuffer[0], vBuffer[1], vBuffer[2], vBuffer[3], vBuffer[4], vBuffer[5], vBuffer[6], vBuffer[7] });
			Module1.memmove(vBuffer, vBuffer + 3, 5);
			Assert.Equal(new byte[] { 1, 2, 3, 4, 7 }, new[] { vBuffer[0], vBuffer[1], vBuffer[2], vBuffer[3], vBuffer[4] });
		}
	}
}
