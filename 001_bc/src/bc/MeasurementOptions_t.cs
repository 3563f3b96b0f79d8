using System;
using System.Collections.Generic;
using System.ComponentModel;
using measurement;

namespace bc
{
	/// <summary>
	/// The units options panel's bindable state: the measurement system and each unit, the lists
	/// their combos show (items whose Self is the value), and whether each unit may be picked on its
	/// own (only under the custom system). A statute or metric system sets every unit to it. Every
	/// change is applied to the program's units as it is made (each unit decides how its kind is
	/// shown and read; speeds follow the distance).
	/// </summary>
	internal class MeasurementOptions_t : INotifyPropertyChanged
	{
		/// <summary>
		/// A combo item: the value (Self) and the name the combo shows (Name).
		/// </summary>
		internal class Item_t<T>
		{
			private readonly T mSelf;
			private readonly string mName;

			public Item_t(T aSelf, string aName)
			{
				mSelf = aSelf;
				mName = aName;
			}

			public T Self
			{
				get { return mSelf; }
			}

			public string Name
			{
				get { return mName; }
			}

			public override string ToString()
			{
				return mName;
			}
		}

		private SystemType_t mMeasurementSystem;
		private AreaUnits_t mArea;
		private DepthUnits_t mDepth;
		private DistUnitsTypes_t mDistance;
		private ElevationUnits_t mElevation;
		private TemperatureUnits_t mTemperature;
		private PressureUnits_t mPressure;

		public event PropertyChangedEventHandler PropertyChanged;

		/// <summary>The units kept in aOptions, or the program's system where none are kept.</summary>
		public MeasurementOptions_t(ApplicationOptions_t aOptions)
		{
			MeasurementSystemSource = new List<Item_t<SystemType_t>> {
				new Item_t<SystemType_t>(SystemType_t.eStatute, "Statute"),
				new Item_t<SystemType_t>(SystemType_t.eMetric, "Metric"),
				new Item_t<SystemType_t>(SystemType_t.eCustom, "Custom") };
			AreaSource = Source(AreaUnits_t.eStatute, "Acres", AreaUnits_t.eMetric, "Hectares");
			DepthSource = Source(DepthUnits_t.eStatute, "Feet", DepthUnits_t.eMetric, "Meters");
			DistanceSource = Source(DistUnitsTypes_t.eStatute, "Miles", DistUnitsTypes_t.eMetric, "Kilometers");
			ElevationSource = Source(ElevationUnits_t.eStatute, "Feet", ElevationUnits_t.eMetric, "Meters");
			TemperatureSource = Source(TemperatureUnits_t.eStatute, "Fahrenheit", TemperatureUnits_t.eMetric, "Celsius");
			PressureSource = Source(PressureUnits_t.eStatute, "Inches of mercury", PressureUnits_t.eMetric, "Millibars");
			string[] vKept = (aOptions.MeasurementUnits ?? string.Empty).Split(',');
			if (vKept.Length != 7)
			{
				SetAll(Module1.UnitsAreMetric ? SystemType_t.eMetric : SystemType_t.eStatute);
				return;
			}
			int[] vUnits = Array.ConvertAll(vKept, int.Parse);
			mMeasurementSystem = (SystemType_t)vUnits[0];
			mArea = (AreaUnits_t)vUnits[1];
			mDepth = (DepthUnits_t)vUnits[2];
			mDistance = (DistUnitsTypes_t)vUnits[3];
			mElevation = (ElevationUnits_t)vUnits[4];
			mTemperature = (TemperatureUnits_t)vUnits[5];
			mPressure = (PressureUnits_t)vUnits[6];
		}

		/// <summary>Keeps the units in aOptions and makes them the program's.</summary>
		public void Save(ApplicationOptions_t aOptions)
		{
			aOptions.MeasurementUnits = string.Join(",", new[] { (int)mMeasurementSystem, (int)mArea, (int)mDepth, (int)mDistance, (int)mElevation, (int)mTemperature, (int)mPressure });
			Apply();
		}

		private static List<Item_t<T>> Source<T>(T aStatute, string aStatuteName, T aMetric, string aMetricName)
		{
			return new List<Item_t<T>> { new Item_t<T>(aStatute, aStatuteName), new Item_t<T>(aMetric, aMetricName) };
		}

		public List<Item_t<SystemType_t>> MeasurementSystemSource { get; private set; }
		public List<Item_t<AreaUnits_t>> AreaSource { get; private set; }
		public List<Item_t<DepthUnits_t>> DepthSource { get; private set; }
		public List<Item_t<DistUnitsTypes_t>> DistanceSource { get; private set; }
		public List<Item_t<ElevationUnits_t>> ElevationSource { get; private set; }
		public List<Item_t<TemperatureUnits_t>> TemperatureSource { get; private set; }
		public List<Item_t<PressureUnits_t>> PressureSource { get; private set; }

		public SystemType_t MeasurementSystem
		{
			get { return mMeasurementSystem; }
			set
			{
				if (value == mMeasurementSystem)
				{
					return;
				}
				if (value == SystemType_t.eCustom)
				{
					mMeasurementSystem = value;
					Changed("MeasurementSystem");
					ChangedEnabled();
				}
				else
				{
					SetAll(value);
				}
			}
		}

		public AreaUnits_t Area
		{
			get { return mArea; }
			set { Set(ref mArea, value, "Area"); }
		}

		public DepthUnits_t Depth
		{
			get { return mDepth; }
			set { Set(ref mDepth, value, "Depth"); }
		}

		public DistUnitsTypes_t Distance
		{
			get { return mDistance; }
			set { Set(ref mDistance, value, "Distance"); }
		}

		public ElevationUnits_t Elevation
		{
			get { return mElevation; }
			set { Set(ref mElevation, value, "Elevation"); }
		}

		public TemperatureUnits_t Temperature
		{
			get { return mTemperature; }
			set { Set(ref mTemperature, value, "Temperature"); }
		}

		public PressureUnits_t Pressure
		{
			get { return mPressure; }
			set { Set(ref mPressure, value, "Pressure"); }
		}

		public bool AreaEnabled { get { return IsCustom; } }
		public bool DepthEnabled { get { return IsCustom; } }
		public bool DistanceEnabled { get { return IsCustom; } }
		public bool ElevationEnabled { get { return IsCustom; } }
		public bool TemperatureEnabled { get { return IsCustom; } }
		public bool PressureEnabled { get { return IsCustom; } }

		private bool IsCustom
		{
			get { return mMeasurementSystem == SystemType_t.eCustom; }
		}

		/// <summary>
		/// Every unit takes the system's (statute or metric) value.
		/// </summary>
		private void SetAll(SystemType_t aSystem)
		{
			bool vMetric = aSystem == SystemType_t.eMetric;
			mMeasurementSystem = aSystem;
			Changed("MeasurementSystem");
			ChangedEnabled();
			Area = vMetric ? AreaUnits_t.eMetric : AreaUnits_t.eStatute;
			Depth = vMetric ? DepthUnits_t.eMetric : DepthUnits_t.eStatute;
			Distance = vMetric ? DistUnitsTypes_t.eMetric : DistUnitsTypes_t.eStatute;
			Elevation = vMetric ? ElevationUnits_t.eMetric : ElevationUnits_t.eStatute;
			Temperature = vMetric ? TemperatureUnits_t.eMetric : TemperatureUnits_t.eStatute;
			Pressure = vMetric ? PressureUnits_t.eMetric : PressureUnits_t.eStatute;
		}

		private void Set<T>(ref T aField, T aValue, string aName)
		{
			if (!EqualityComparer<T>.Default.Equals(aField, aValue))
			{
				aField = aValue;
				Changed(aName);
			}
		}

		/// <summary>
		/// The program's units follow each unit (speeds the distance unit), and the engine's units options.
		/// </summary>
		internal void Apply()
		{
			Module1.UnitsAreMetric = mDistance == DistUnitsTypes_t.eMetric;
			Module1.ElevationIsMetric = mElevation == ElevationUnits_t.eMetric;
			Module1.DepthIsMetric = mDepth == DepthUnits_t.eMetric;
			Module1.AreaIsMetric = mArea == AreaUnits_t.eMetric;
			Module1.TemperatureIsMetric = mTemperature == TemperatureUnits_t.eMetric;
			Module1.SetUnitsOptions(mArea, mDepth, mDistance, mElevation, mTemperature, mPressure);
		}

		private void ChangedEnabled()
		{
			Changed("AreaEnabled");
			Changed("DepthEnabled");
			Changed("DistanceEnabled");
			Changed("ElevationEnabled");
			Changed("TemperatureEnabled");
			Changed("PressureEnabled");
		}

		private void Changed(string aName)
		{
			PropertyChangedEventHandler handler = PropertyChanged;
			if (handler != null)
			{
				handler(this, new PropertyChangedEventArgs(aName));
			}
		}
	}
}
