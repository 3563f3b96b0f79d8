/*
 * Builds display strings for one trackpoint of a native track in the constructor and exposes them
 * through read-only properties. The leg values describe the segment from this point to the next
 * one, so they stay empty for the track's last point.
 */
using System.Runtime.CompilerServices;

namespace bc
{
	internal class TrackLineItem_t
	{
		/// <summary>
		/// Every field starts as an empty string, so a value that is never filled in still returns
		/// non-null text.
		/// </summary>
		private string mTime = string.Empty;
		
		private string mAltitude = string.Empty;
		
		private string mDepth = string.Empty;
		
		private string mTemperature = string.Empty;
		
		private string mLegLength = string.Empty;
		
		private string mLegTime = string.Empty;
		
		private string mLegSpeed = string.Empty;
		
		private string mLegCourse = string.Empty;
		
		private string mPosition = string.Empty;
		
		private string mHeartRate = string.Empty;
		
		private string mCadence = string.Empty;
		
		private string mAmbientPressure = string.Empty;
		
		private string mBarometricPressure = string.Empty;
		
		/// <summary>
		/// The track pointer is read only inside this constructor; afterwards, every property
		/// returns a stored string.
		/// </summary>
		public unsafe TrackLineItem_t(Database.Track_t* aTrack, uint aIndex)
		{
			Database.Trackpoint_t* trackpoint = Module1.GetTrackpoint(aTrack, aIndex);
			this.mTime = Module1.GetTimeText(trackpoint);
			this.mAltitude = Module1.GetAltitudeText(trackpoint);
			this.mDepth = Module1.GetDepthText(trackpoint);
			this.mTemperature = Module1.GetTemperatureText(trackpoint);
			uint nextIndex = aIndex + 1u;
			// the track's point count
			int pointCount = *(int*)((byte*)aTrack + 200);
			// With 5 points and index 4, nextIndex is 5, which is not below 5, so no leg is
			// computed and the four leg fields stay empty.
			if (nextIndex < (uint)pointCount)
			{
				// The leg strings are written back into the fields through the ref arguments.
				Module1.GetLegTexts(trackpoint, Module1.GetTrackpoint(aTrack, nextIndex), ref this.mLegLength, ref this.mLegTime, ref this.mLegSpeed, ref this.mLegCourse);
			}
			this.mPosition = Module1.GetPositionText(trackpoint);
			this.mHeartRate = Module1.GetHeartRateText(trackpoint);
			this.mCadence = Module1.GetCadenceText(trackpoint);
			this.mAmbientPressure = Module1.GetAmbientPressureText(trackpoint);
			this.mBarometricPressure = Module1.GetBarometricPressureText(trackpoint);
		}
		
		public string Time
		{
			get
			{
				return this.mTime;
			}
		}
		
		public string Altitude
		{
			get
			{
				return this.mAltitude;
			}
		}
		
		public string Depth
		{
			get
			{
				return this.mDepth;
			}
		}
		
		public string Temperature
		{
			get
			{
				return this.mTemperature;
			}
		}
		
		public string LegLength
		{
			get
			{
				return this.mLegLength;
			}
		}
		
		public string LegTime
		{
			get
			{
				return this.mLegTime;
			}
		}
		
		public string LegSpeed
		{
			get
			{
				return this.mLegSpeed;
			}
		}
		
		public string LegCourse
		{
			get
			{
				return this.mLegCourse;
			}
		}
		
		public string Position
		{
			get
			{
				return this.mPosition;
			}
		}
		
		public string HeartRate
		{
			get
			{
				return this.mHeartRate;
			}
		}
		
		public string Cadence
		{
			get
			{
				return this.mCadence;
			}
		}
		
		public string AmbientPressure
		{
			get
			{
				return this.mAmbientPressure;
			}
		}
		
		public string BarometricPressure
		{
			get
			{
				return this.mBarometricPressure;
			}
		}
	}
}
