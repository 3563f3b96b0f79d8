extern alias bcapp;
using Xunit;

namespace Tests.bc {
	public unsafe class NativeRuntimeTests {
		[Fact]
		public void HeapBlocksLieBelow2GbAreZeroedAndReusedAfterDelete() {
			byte* vFirst = (byte*)bcapp::Module1.@new(24);
			byte* vSecond = (byte*)bcapp::Module1.@new(24);
			Assert.True((ulong)vFirst < 0x80000000UL && (ulong)vSecond < 0x80000000UL);
			Assert.True(vSecond - vFirst >= 32 || vFirst - vSecond >= 32);
			for (int vIndex = 0; vIndex < 24; vIndex++) {
				Assert.Equal(0, vFirst[vIndex]);
				vFirst[vIndex] = 0xAB;
			}
			bcapp::Module1.delete((int)vFirst);
			byte* vAgain = (byte*)bcapp::Module1.@new(20);
			Assert.True(vAgain == vFirst);
			Assert.Equal(0, vAgain[0]);
			bcapp::Module1.delete((int)vAgain);
			bcapp::Module1.delete((int)vSecond);
		}

		[Fact]
		public void LargeBlocksGetTheirOwnLowMapping() {
			byte* vLarge = (byte*)bcapp::Module1.@new(3u << 20);
			Assert.True((ulong)vLarge + (3u << 20) <= 0x80000000UL);
			vLarge[(3 << 20) - 1] = 7;
			bcapp::Module1.delete((int)vLarge);
		}

		[Fact]
		public void MemmoveCopiesOverlappingRangesAsIfThroughATemporary() {
			byte* vBuffer = stackalloc byte[8];
			for (int vIndex = 0; vIndex < 8; vIndex++) {
				vBuffer[vIndex] = (byte)vIndex;
			}
			Assert.True(bcapp::Module1.memmove(vBuffer + 2, vBuffer, 5) == vBuffer + 2);
			Assert.Equal(new byte[] { 0, 1, 0, 1, 2, 3, 4, 7 }, new[] { vBuffer[0], vBuffer[1], vBuffer[2], vBuffer[3], vBuffer[4], vBuffer[5], vBuffer[6], vBuffer[7] });
			bcapp::Module1.memmove(vBuffer, vBuffer + 3, 5);
			Assert.Equal(new byte[] { 1, 2, 3, 4, 7 }, new[] { vBuffer[0], vBuffer[1], vBuffer[2], vBuffer[3], vBuffer[4] });
		}
			[Fact]
		public void WideStringsMoveToTheHeapAsTheyGrowAndAppendTheirOwnCharacters() {
			bcapp::Standard.NativeString vText;
			bcapp::Module1.TidyString(&vText, false, 0);
			fixed (char* vHello = "hello") {
				bcapp::Module1.AssignCharacters(&vText, vHello, 5);
			}
			Assert.Equal(7, *(int*)((byte*)&vText + 20));
			bcapp::Module1.AppendSubstring(&vText, &vText, 0, uint.MaxValue);
			bcapp::Module1.AppendRepeatedChar(&vText, 2, '!');
			Assert.Equal("hellohello!!", bcapp::Module1.ToManagedString(&vText));
			Assert.True(*(int*)((byte*)&vText + 20) >= 12 && *(int*)&vText < int.MaxValue);
			fixed (char* vOther = "hellohello!") {
				Assert.Equal(1, bcapp::Module1.CompareSubstring(&vText, 0, uint.MaxValue, vOther, 11));
				Assert.Equal(0, bcapp::Module1.CompareSubstring(&vText, 5, 6, vOther + 5, 6));
				Assert.Equal(-1, bcapp::Module1.CompareSubstring(&vText, 5, 3, vOther, 4));
			}
			bcapp::Standard.NativeString* vPointer = &vText;
			Assert.Throws<System.ArgumentOutOfRangeException>(() => bcapp::Module1.AssignSubstring(vPointer, vPointer, 13, 1));
			bcapp::Module1.TidyString(&vText, true, 0);
			Assert.Equal("", bcapp::Module1.ToManagedString(&vText));
		}
	}
}
