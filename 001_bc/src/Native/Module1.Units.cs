using System;
using System.Globalization;
using System.Text.RegularExpressions;

/// <summary>
/// Measurements shown and typed in the user's units. The data keeps metres, degrees Celsius,
/// square metres and metres per second; the text of each kind is metric or statute as the user's
/// region measures, or as the units options set it (distances and speeds: UnitsAreMetric). A
/// typed value may name its unit ("2 mi", "300 ft", "12 °C"); a bare number is in the user's unit
/// of that kind.
/// </summary>
internal partial class Module1
{
	private const double cMetresPerFoot = 0.3048;
	private const double cMetresPerMile = 1609.344;
	private const double cMetresPerYard = 0.9144;
	private const double cMetresPerNauticalMile = 1852.0;
	private static readonly Regex mMeasurement = new Regex(@"^\s*([-+]?[0-9.,]*[0-9])\s*(\S.*?)?\s*$");

	/// <summary>Whether the user's units are metric; statute otherwise.</summary>
	internal static bool UnitsAreMetric = RegionInfo.CurrentRegion.IsMetric;
	internal static bool ElevationIsMetric = UnitsAreMetric;
	internal static bool DepthIsMetric = UnitsAreMetric;
	internal static bool AreaIsMetric = UnitsAreMetric;
	internal static bool TemperatureIsMetric = UnitsAreMetric;

	/// <summary>The value in the format with its unit; an unknown value (NaN) reads empty.</summary>
	private static string Measure(double aValue, string aFormat, string aUnit)
	{
		return double.IsNaN(aValue) ? string.Empty : aValue.ToString(aFormat, CultureInfo.CurrentCulture) + " " + aUnit;
	}

	/// <summary>Metres as metres or kilometres, or feet or miles (from a tenth of a mile).</summary>
	internal static string FormatDistance(double aMetres)
	{
		if (UnitsAreMetric)
		{
			return Math.Abs(aMetres) < 1000.0 ? Measure(aMetres, "0", "m") : Measure(aMetres / 1000.0, "0.00", "km");
		}
		return Math.Abs(aMetres) < cMetresPerMile / 10.0 ? Measure(aMetres / cMetresPerFoot, "0", "ft") : Measure(aMetres / cMetresPerMile, "0.00", "mi");
	}

	internal static string FormatElevation(double aMetres)
	{
		return ElevationIsMetric ? Measure(aMetres, "0", "m") : Measure(aMetres / cMetresPerFoot, "0", "ft");
	}

	internal static string FormatDepth(double aMetres)
	{
		return DepthIsMetric ? Measure(aMetres, "0.0", "m") : Measure(aMetres / cMetresPerFoot, "0.0", "ft");
	}

	internal static string FormatTemperature(double aCelsius)
	{
		return TemperatureIsMetric ? Measure(aCelsius, "0.0", "°C") : Measure(aCelsius * 9.0 / 5.0 + 32.0, "0.0", "°F");
	}

	/// <summary>Square metres as m² or km² (from a square kilometre), or ft² or mi² (from a tenth of a square mile).</summary>
	internal static string FormatArea(double aSquareMetres)
	{
		if (AreaIsMetric)
		{
			return Math.Abs(aSquareMetres) < 1e6 ? Measure(aSquareMetres, "0", "m²") : Measure(aSquareMetres / 1e6, "0.00", "km²");
		}
		double vSquareMile = cMetresPerMile * cMetresPerMile;
		return Math.Abs(aSquareMetres) < vSquareMile / 10.0 ? Measure(aSquareMetres / (cMetresPerFoot * cMetresPerFoot), "0", "ft²") : Measure(aSquareMetres / vSquareMile, "0.00", "mi²");
	}

	/// <summary>A byte count in bytes, KB, MB or GB (steps of 1024).</summary>
	internal static string FormatFileSize(ulong aBytes)
	{
		string[] vUnits = { "bytes", "KB", "MB", "GB" };
		double vSize = aBytes;
		int vUnit = 0;
		while (vSize >= 1024.0 && vUnit < vUnits.Length - 1)
		{
			vSize /= 1024.0;
			vUnit++;
		}
		return Measure(vSize, vUnit == 0 ? "0" : "0.0", vUnits[vUnit]);
	}

	/// <summary>A layover as hours and minutes, e.g. 1:05.</summary>
	internal static string GetLayoverTimeString(TimeSpan aLayover)
	{
		return string.Format(CultureInfo.CurrentCulture, "{0}:{1:00}", (int)aLayover.TotalHours, aLayover.Minutes);
	}

	internal static string FormatSpeed(double aMetresPerSecond)
	{
		return UnitsAreMetric ? Measure(aMetresPerSecond * 3.6, "0.0", "km/h") : Measure(aMetresPerSecond * 3600.0 / cMetresPerMile, "0.0", "mph");
	}

	/// <summary>A distance in metres; a bare number is in kilometres or miles.</summary>
	internal static double ParseDistance(string aText)
	{
		return ParseLength(aText, UnitsAreMetric ? "km" : "mi");
	}

	/// <summary>An elevation in metres; a bare number is in metres or feet.</summary>
	internal static double ParseElevation(string aText)
	{
		return ParseLength(aText, ElevationIsMetric ? "m" : "ft");
	}

	/// <summary>A depth in metres; a bare number is in metres or feet.</summary>
	internal static double ParseDepth(string aText)
	{
		return ParseLength(aText, DepthIsMetric ? "m" : "ft");
	}

	/// <summary>A temperature in degrees Celsius; a bare number is in °C or °F.</summary>
	internal static double ParseTemperature(string aText)
	{
		string vUnit;
		double vValue = ParseMeasurement(aText, out vUnit);
		switch ((vUnit ?? (TemperatureIsMetric ? "c" : "f")).TrimStart('°', 'º'))
		{
			case "c":
				return vValue;
			case "f":
				return (vValue - 32.0) * 5.0 / 9.0;
			default:
				throw new FormatException("Unknown temperature unit: " + aText);
		}
	}

	private static double ParseLength(string aText, string aDefaultUnit)
	{
		string vUnit;
		double vValue = ParseMeasurement(aText, out vUnit);
		switch (vUnit ?? aDefaultUnit)
		{
			case "m":
				return vValue;
			case "km":
				return vValue * 1000.0;
			case "ft":
			case "'":
				return vValue * cMetresPerFoot;
			case "yd":
				return vValue * cMetresPerYard;
			case "mi":
				return vValue * cMetresPerMile;
			case "nm":
				return vValue * cMetresPerNauticalMile;
			default:
				throw new FormatException("Unknown length unit: " + aText);
		}
	}

	/// <summary>The number in the current culture and the unit after it (lower case), or null without one; an empty text is an unknown value (NaN), as it reads.</summary>
	private static double ParseMeasurement(string aText, out string aUnit)
	{
		aUnit = null;
		if (string.IsNullOrWhiteSpace(aText))
		{
			return double.NaN;
		}
		Match vMatch = mMeasurement.Match(aText ?? string.Empty);
		double vValue;
		if (!vMatch.Success || !double.TryParse(vMatch.Groups[1].Value, NumberStyles.Float | NumberStyles.AllowThousands, CultureInfo.CurrentCulture, out vValue))
		{
			throw new FormatException("Not a measurement: " + aText);
		}
		aUnit = vMatch.Groups[2].Success ? vMatch.Groups[2].Value.ToLowerInvariant() : null;
		return vValue;
	}
}
