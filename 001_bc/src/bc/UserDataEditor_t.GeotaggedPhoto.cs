using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.Serialization;
using System.Text;
using System.Windows.Forms;

namespace bc
{
	partial class UserDataEditor_t
	{
		/// <summary>
		/// Saves a copy of the active photo waypoint's photo, where the user chooses, with the
		/// waypoint's position written into its GPS tags (the menu shows the item only for a
		/// photo waypoint that links a photo). Nothing happens when the photo file is missing.
		/// </summary>
		public unsafe void CreateGeotaggedPhotoFromActiveWaypoint()
		{
			WaypointTag_t vWaypoint = WaypointTag_t.Waypoint(Module1.GetActiveData().ActiveWaypointId());
			if (vWaypoint == null || vWaypoint.PhotoWaypoint == null || vWaypoint.Position == null)
			{
				return;
			}
			string vSource = vWaypoint.PhotoWaypoint.FilePath;
			if (string.IsNullOrEmpty(vSource) || !File.Exists(vSource))
			{
				return;
			}
			// A position holds the latitude and then the longitude, in semicircles.
			int* vPosition = (int*)vWaypoint.Position.NativePosition;
			double vLatitude = vPosition[0] * (180.0 / 2147483648.0);
			double vLongitude = vPosition[1] * (180.0 / 2147483648.0);
			using (SaveFileDialog vDialog = new SaveFileDialog())
			{
				string vExtension = Path.GetExtension(vSource);
				vDialog.FileName = Path.GetFileName(vSource);
				vDialog.DefaultExt = vExtension;
				vDialog.Filter = "*" + vExtension + "|*" + vExtension;
				if (vDialog.ShowDialog(Module1.GetApplication().MainWindowHandle) != DialogResult.OK)
				{
					return;
				}
				using (Image vImage = Image.FromFile(vSource))
				{
					SetGpsProperty(vImage, 0x0000, 1, new byte[] { 2, 2, 0, 0 });
					SetGpsProperty(vImage, 0x0001, 2, Encoding.ASCII.GetBytes(vLatitude < 0 ? "S\0" : "N\0"));
					SetGpsProperty(vImage, 0x0002, 5, DegreesAsRationals(Math.Abs(vLatitude)));
					SetGpsProperty(vImage, 0x0003, 2, Encoding.ASCII.GetBytes(vLongitude < 0 ? "W\0" : "E\0"));
					SetGpsProperty(vImage, 0x0004, 5, DegreesAsRationals(Math.Abs(vLongitude)));
					vImage.Save(vDialog.FileName, vImage.RawFormat);
				}
			}
		}

		private static void SetGpsProperty(Image aImage, int aId, short aType, byte[] aValue)
		{
			PropertyItem vItem = (PropertyItem)FormatterServices.GetUninitializedObject(typeof(PropertyItem));
			vItem.Id = aId;
			vItem.Type = aType;
			vItem.Len = aValue.Length;
			vItem.Value = aValue;
			aImage.SetPropertyItem(vItem);
		}

		/// <summary>
		/// Degrees, minutes and seconds as three unsigned rationals; seconds to a hundredth.
		/// For example 47.5 gives 47/1, 30/1, 0/100.
		/// </summary>
		private static byte[] DegreesAsRationals(double aDegrees)
		{
			uint vDegrees = (uint)aDegrees;
			double vMinutesAll = (aDegrees - vDegrees) * 60.0;
			uint vMinutes = (uint)vMinutesAll;
			uint vHundredthSeconds = (uint)((vMinutesAll - vMinutes) * 6000.0);
			byte[] vValue = new byte[24];
			uint[] vParts = { vDegrees, 1, vMinutes, 1, vHundredthSeconds, 100 };
			for (int vIndex = 0; vIndex < vParts.Length; ++vIndex)
			{
				BitConverter.GetBytes(vParts[vIndex]).CopyTo(vValue, vIndex * 4);
			}
			return vValue;
		}
	}
}
