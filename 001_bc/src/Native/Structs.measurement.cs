// Native C++ types that 001_bc uses only through pointers (or by value as raw native memory).
// Size rule: the largest offset the code reads or writes through a pointer to the type plus that
// field's size, the element stride the code steps by, or the byte count of an @new(N) cast to it;
// where the code shows none of these, Size = 1. The comment beside each type says what was seen.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace measurement
{
	internal enum AreaUnits_t { eStatute, eMetric } // the units panel's choices; the units code knows statute and metric
	internal enum DepthUnits_t { eStatute, eMetric } // the units panel's choices; the units code knows statute and metric
	internal enum DistUnitsTypes_t { eStatute, eMetric } // the units panel's choices; the units code knows statute and metric
	internal enum ElevationUnits_t { eStatute, eMetric } // the units panel's choices; the units code knows statute and metric
	internal enum LiquidVolumeUnits_t {  }
	internal enum PressureUnits_t { eStatute, eMetric } // the units panel's choices; the units code knows statute and metric
	internal enum SystemType_t { eStatute, eMetric, eCustom } // the units panel: one system for all units, or each unit its own
	internal enum TemperatureUnits_t { eStatute, eMetric } // the units panel's choices; the units code knows statute and metric
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct UnitConverterIntf_t { }
	internal enum WeightUnitsTypes_t {  }
}
