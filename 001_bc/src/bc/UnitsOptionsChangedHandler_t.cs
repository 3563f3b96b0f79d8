/*
 * Passes all eight unit choices in one call: area, depth, distance, elevation, volume,
 * temperature, weight and pressure.
 */
using measurement;

namespace bc
{
    delegate void UnitsOptionsChangedHandler_t( AreaUnits_t aAreaUnits, DepthUnits_t aDepthUnits, DistUnitsTypes_t aDistUnits, ElevationUnits_t aElevationUnits, LiquidVolumeUnits_t aVolumeUnits, TemperatureUnits_t aTempUnits, WeightUnitsTypes_t aWeightUnits, PressureUnits_t aPressureUnits );
}
