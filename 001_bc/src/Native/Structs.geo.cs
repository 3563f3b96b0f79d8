// Native C++ types that 001_bc uses only through pointers (or by value as raw native memory).
// Size rule: the largest offset the code reads or writes through a pointer to the type plus that
// field's size, the element stride the code steps by, or the byte count of an @new(N) cast to it;
// where the code shows none of these, Size = 1. The comment beside each type says what was seen.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace geo
{
	[StructLayout(LayoutKind.Sequential, Size = 20), NativeCppClass] // int at 16, Module1.cs:1072
	internal partial struct Box_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Circle_t { }
	// The native geo library's global access point; Settings() hands out the one settings block, made
	// zeroed on first use in memory that @new hands out.
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass]
	internal unsafe partial struct Global
	{
		private static Settings_t* sSettings;
		public static Settings_t* Settings()
		{
			if (sSettings == null)
			{
				sSettings = (Settings_t*)Module1.@new((uint)sizeof(Settings_t));
				*sSettings = default(Settings_t);
			}
			return sSettings;
		}
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct GridNameNotFound_t { }
	[StructLayout(LayoutKind.Sequential, Size = 32), NativeCppClass] // double at 24, LoranTDDialog_t.cs:233
	internal partial struct LoranTD_t { }
	[StructLayout(LayoutKind.Sequential, Size = 12), NativeCppClass] // Standard.NativePositionVector at 4, FeatureDivideTool_t.cs:88
	internal partial struct Polyline_t { }
	[StructLayout(LayoutKind.Sequential, Size = 8), NativeCppClass] // geo.Semicircle_t at 4, Module1.Adventures.cs:575
	internal partial struct Position_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Region_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Semicircle_t { }
	// The geo settings; the code reads only the position datum's type (UnitsOptionPanel_t.cs:493).
	[StructLayout(LayoutKind.Explicit, Size = 4), NativeCppClass]
	internal partial struct Settings_t
	{
		[FieldOffset(0)] public PositionSettings_t Position;
		[StructLayout(LayoutKind.Explicit, Size = 4), NativeCppClass]
		internal struct PositionSettings_t { [FieldOffset(0)] public DatumSettings_t Datum; }
		[StructLayout(LayoutKind.Explicit, Size = 4), NativeCppClass]
		internal struct DatumSettings_t { [FieldOffset(0)] public int Type; }
	}
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct UserDatum_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Vector_t { }
}
