using System;
using System.IO;
using System.Text;

/// <summary>
/// Program glue and library pieces: the temporary folder, the binary output stream's writes, the
/// address search components' construction and destruction, a box's centre.
/// </summary>
internal unsafe partial class Module1
{
	private static Standard.NativeString* mTempDirectory;

	/// <summary>A new native wide string (24 bytes from @new) holding aText.</summary>
	internal static Standard.NativeString* NewNativeString(string aText)
	{
		Standard.NativeString* vString = ClearString((Standard.NativeString*)@new(24u));
		fixed (char* vChars = aText ?? string.Empty)
		{
			AssignCharacters(vString, vChars, (uint)(aText ?? string.Empty).Length);
		}
		return vString;
	}

	/// <summary>The user's temporary folder, ending in a path separator (made once, kept for the program's life).</summary>
	internal static Standard.NativeString* TempDirectory()
	{
		if (mTempDirectory == null)
		{
			string vPath = Path.GetTempPath();
			if (!vPath.EndsWith(Path.DirectorySeparatorChar.ToString()))
			{
				vPath += Path.DirectorySeparatorChar;
			}
			mTempDirectory = NewNativeString(vPath);
		}
		return mTempDirectory;
	}

	/// <summary>The text's bytes as it is stored: UTF-8.</summary>
	internal static byte[] GetBytes(string aText)
	{
		return Encoding.UTF8.GetBytes(aText);
	}

	/// <summary>The bytes written to each binary output stream so far, by the stream's address.</summary>
	internal static MemoryStream StreamBytes(bin.ostream* aStream)
	{
		MemoryStream vBytes = EngineStandIn_t.Answer<MemoryStream>("ostream", (IntPtr)aStream);
		if (vBytes == null)
		{
			vBytes = new MemoryStream();
			EngineStandIn_t.Keep("ostream", (IntPtr)aStream, vBytes);
		}
		return vBytes;
	}

	/// <summary>Writes a 32-bit value, low byte first.</summary>
	internal static void Write(bin.ostream* aStream, int aValue)
	{
		StreamBytes(aStream).Write(BitConverter.GetBytes(aValue), 0, 4);
	}

	internal static void Write(bin.ostream* aStream, byte aValue)
	{
		StreamBytes(aStream).WriteByte(aValue);
	}

	// ---- Address search components: the shown value (a native string at 0) and the key the
	// finder matched it to (a native string at 24); the street and postal code components carry
	// one and nine bytes more, zeroed.

	private static void* ConstructComponentBlock(void* aComponent, uint aSize)
	{
		for (uint vIndex = 0; vIndex < aSize; vIndex++)
		{
			((byte*)aComponent)[vIndex] = 0;
		}
		ClearString((Standard.NativeString*)aComponent);
		ClearString((Standard.NativeString*)((byte*)aComponent + 24));
		return aComponent;
	}

	internal static Native.AddressFindComponentBase_t* ConstructComponent(Native.AddressFindComponentBase_t* aComponent)
	{
		return (Native.AddressFindComponentBase_t*)ConstructComponentBlock(aComponent, 48u);
	}

	internal static Native.AddressFindStreetComponent_t* ConstructStreetComponent(Native.AddressFindStreetComponent_t* aComponent)
	{
		return (Native.AddressFindStreetComponent_t*)ConstructComponentBlock(aComponent, 49u);
	}

	internal static Native.AddressFindPostalCodeComponent_t* ConstructPostalCodeComponent(Native.AddressFindPostalCodeComponent_t* aComponent)
	{
		return (Native.AddressFindPostalCodeComponent_t*)ConstructComponentBlock(aComponent, 57u);
	}

	/// <summary>Frees the two strings' buffers.</summary>
	private static void DestroyComponentBlock(void* aComponent)
	{
		TidyString((Standard.NativeString*)aComponent, true, 0u);
		TidyString((Standard.NativeString*)((byte*)aComponent + 24), true, 0u);
	}

	internal static void DestroyStreetComponent(fnd.AddressFindStreetComponent_t* aSelf)
	{
		DestroyComponentBlock(aSelf);
	}

	internal static void DestroyPostalCodeComponent(fnd.AddressFindPostalCodeComponent_t* aSelf)
	{
		DestroyComponentBlock(aSelf);
	}

	// ---- Boxes: a flag byte (1 = empty), the north-west corner at 4 and the south-east corner at
	// 12, each a latitude and a longitude in semicircles.

	[ThreadStatic] private static IntPtr mBoxCenter;

	/// <summary>The box's centre (half way across the longitudes going east, over the 180th meridian when the box spans it); the position is valid until the next call on this thread.</summary>
	internal static geo.Position_t* GetBoxCenter(geo.Box_t* aBox)
	{
		if (mBoxCenter == IntPtr.Zero)
		{
			mBoxCenter = (IntPtr)@new(8u);
		}
		int* vCenter = (int*)mBoxCenter;
		int vNorth = *(int*)((byte*)aBox + 4), vWest = *(int*)((byte*)aBox + 8);
		int vSouth = *(int*)((byte*)aBox + 12), vEast = *(int*)((byte*)aBox + 16);
		vCenter[0] = (int)(((long)vNorth + vSouth) / 2);
		vCenter[1] = unchecked(vWest + (int)((uint)(vEast - vWest) / 2u));
		return (geo.Position_t*)vCenter;
	}
}
