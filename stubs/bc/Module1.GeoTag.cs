// Stand-in for the native engine's geotagger (see README): a folder's photos with the time their
// EXIF data gives (System.Drawing's property items), placed on the active track by time. A photo
// list (NativePhotoCollection) keeps its photos here; its skipped-photo vector counts the photos
// whose time falls outside the track's.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Text;

/// <summary>A photo of the geotagger: its file, the time it was taken and the position found for it.</summary>
internal sealed class GeoTagPhoto_t
{
	internal string Path;
	internal DateTime Time;
	internal long Position;
	internal bool Placed;
}

internal unsafe partial class Module1
{
	/// <summary>The photos of the list (made empty on first use).</summary>
	internal static List<GeoTagPhoto_t> GeoTagPhotos(NativePhotoCollection* aPhotos)
	{
		List<GeoTagPhoto_t> vPhotos = EngineStandIn_t.Answer<List<GeoTagPhoto_t>>("GeoTagPhotos", (IntPtr)aPhotos);
		if (vPhotos == null)
		{
			vPhotos = new List<GeoTagPhoto_t>();
			EngineStandIn_t.Keep("GeoTagPhotos", (IntPtr)aPhotos, vPhotos);
		}
		return vPhotos;
	}

	/// <summary>The list takes the folder's JPEG photos that say when they were taken; it answers how many.</summary>
	internal static int LoadGeoTagPhotos(NativePhotoCollection* aPhotos, string aFolder)
	{
		List<GeoTagPhoto_t> vPhotos = GeoTagPhotos(aPhotos);
		vPhotos.Clear();
		foreach (string vFile in Directory.GetFiles(aFolder))
		{
			string vExtension = System.IO.Path.GetExtension(vFile).ToLowerInvariant();
			DateTime vTime;
			if ((vExtension == ".jpg" || vExtension == ".jpeg") && PhotoTime(vFile, out vTime))
			{
				vPhotos.Add(new GeoTagPhoto_t { Path = vFile, Time = vTime });
			}
		}
		vPhotos.Sort((aFirst, aSecond) => aFirst.Time.CompareTo(aSecond.Time));
		aPhotos->SkippedPhotos.mFirst = 0;
		aPhotos->SkippedPhotos.mLast = aPhotos->SkippedPhotos.mEnd = 0;
		return vPhotos.Count;
	}

	/// <summary>When the photo was taken (EXIF DateTimeOriginal, else DateTime), as UTC.</summary>
	private static bool PhotoTime(string aFile, out DateTime aTime)
	{
		aTime = DateTime.MinValue;
		try
		{
			using (Image vImage = Image.FromFile(aFile))
			{
				foreach (int vId in new[] { 0x9003, 0x0132 })
				{
					if (Array.IndexOf(vImage.PropertyIdList, vId) >= 0
						&& DateTime.TryParseExact(Encoding.ASCII.GetString(vImage.GetPropertyItem(vId).Value).TrimEnd('\0'), "yyyy:MM:dd HH:mm:ss", CultureInfo.InvariantCulture, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out aTime))
					{
						return true;
					}
				}
			}
		}
		catch (Exception vException) when (vException is OutOfMemoryException || vException is ArgumentException || vException is IOException)
		{
			// Not an image System.Drawing reads: no time.
		}
		return false;
	}

	/// <summary>The kept fields of the library's item whose block is aItem; null for none.</summary>
	internal static UserItem_t UserItemOfBlock(string aTable, void* aItem)
	{
		foreach (KeyValuePair<IntPtr, IntPtr> vItem in UserTable(aTable, StoreDatabase(GetDataStore())))
		{
			if (vItem.Value == (IntPtr)aItem)
			{
				return UserItemOf((void*)vItem.Key);
			}
		}
		return null;
	}

	/// <summary>
	/// Places each photo on the track at its time moved by the shift (seconds): between the two
	/// track points whose times hold it, in proportion. A photo taken outside the track's times is
	/// skipped (counted in the list's skipped-photo vector).
	/// </summary>
	internal static void PlaceGeoTagPhotos(NativePhotoCollection* aPhotos, gdb.Track_t* aTrack, App.Core.TimeSpan_t* aShift)
	{
		UserItem_t vTrack = UserItemOfBlock("Tracks", aTrack);
		int vSkipped = 0;
		foreach (GeoTagPhoto_t vPhoto in GeoTagPhotos(aPhotos))
		{
			DateTime vTime = vPhoto.Time.AddSeconds(*(double*)aShift);
			vPhoto.Placed = false;
			for (int vIndex = 0; vTrack != null && vIndex + 1 < Math.Min(vTrack.Times.Count, vTrack.Points.Count) && !vPhoto.Placed; vIndex++)
			{
				DateTime vFrom = vTrack.Times[vIndex], vTo = vTrack.Times[vIndex + 1];
				if (vFrom.Ticks != 0 && vFrom <= vTime && vTime <= vTo)
				{
					double vShare = vTo > vFrom ? (vTime - vFrom).TotalSeconds / (vTo - vFrom).TotalSeconds : 0.0;
					vPhoto.Position = Between(vTrack.Points[vIndex], vTrack.Points[vIndex + 1], vShare);
					vPhoto.Placed = true;
				}
			}
			vSkipped += vPhoto.Placed ? 0 : 1;
		}
		aPhotos->SkippedPhotos.mFirst = 0;
		aPhotos->SkippedPhotos.mLast = aPhotos->SkippedPhotos.mEnd = vSkipped * 4;
	}

	/// <summary>
	/// The chosen photos that have a position are tagged (a photo waypoint each when asked); the
	/// chosen ones without go to the failed list.
	/// </summary>
	internal static void TagGeoTagPhotos(NativePhotoCollection* aMatches, NativePhotoCollection* aTagged, NativePhotoCollection* aFailed, ICollection<string> aChosen, bool aCreateWaypoints)
	{
		GeoTagPhotos(aTagged).Clear();
		GeoTagPhotos(aFailed).Clear();
		foreach (GeoTagPhoto_t vPhoto in GeoTagPhotos(aMatches))
		{
			if (aChosen.Contains(vPhoto.Path))
			{
				GeoTagPhotos(vPhoto.Placed ? aTagged : aFailed).Add(vPhoto);
				if (vPhoto.Placed && aCreateWaypoints)
				{
					long vPosition = vPhoto.Position;
					CreatePhotoWaypointAtPosition((geo.Position_t*)&vPosition, vPhoto.Path);
				}
			}
		}
	}
}
