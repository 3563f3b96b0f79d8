// Stand-in for the native engine's GPX reader and writer (see README), on the NuGet package
// NetTopologySuite.IO.GPX. One reader and one writer serve the import, the exports and the
// devices' GPX files:
//   GpxFile vGpx = Module1.ReadGpxFile(aPath);   // a file that is not GPX throws InvalidDataException
//   Module1.WriteGpxFile(aPath, vGpx);            // writes GPX 1.1, replacing the file
// GpxFile holds Waypoints, Routes (each its Waypoints) and Tracks (each its Segments, each its
// Waypoints); a GpxWaypoint has Longitude, Latitude, ElevationInMeters, TimestampUtc, Name.
using System;
using System.IO;
using System.Xml;
using NetTopologySuite.IO;

internal partial class Module1
{
	internal static GpxFile ReadGpxFile(string aFile)
	{
		try
		{
			using (XmlReader vReader = XmlReader.Create(aFile))
			{
				return GpxFile.ReadFrom(vReader, new GpxReaderSettings());
			}
		}
		catch (Exception vException) when (vException is XmlException || vException is FormatException || vException is ArgumentException)
		{
			throw new InvalidDataException("The file is not a GPX file: " + vException.Message, vException);
		}
	}

	internal static void WriteGpxFile(string aFile, GpxFile aGpx)
	{
		XmlWriterSettings vSettings = new XmlWriterSettings();
		vSettings.Indent = true;
		using (XmlWriter vWriter = XmlWriter.Create(aFile, vSettings))
		{
			aGpx.WriteTo(vWriter, new GpxWriterSettings());
		}
	}
}
