using System;

namespace bc
{
	/// <summary>
	/// The filter's values read back from the controls (the setters' inverses) and the length unit.
	/// An empty box or the widest choice is an unknown value: no bound.
	/// </summary>
	internal partial class AdventureFindFilterControl_t
	{
		private const double cMetresPerKilometre = 1000.0;
		private const double cMetresPerMile = 1609.344;

		/// <summary>
		/// The length boxes show kilometres or miles, as the user's units are.
		/// </summary>
		private double mMetresPerLengthUnit;

		private static TypedValue<T> BoxValue<T>(NumericTextBox_t aBox, Func<decimal, T> aConvert) where T : unmanaged
		{
			return String.IsNullOrEmpty(aBox.Text) ? new TypedValue<T>() : new TypedValue<T>(aConvert(aBox.Value));
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected void get_LengthLow(ref TypedValue<UInt32> aValue)
		{
			aValue = BoxValue<UInt32>(this.mLengthLowTextBox, v => (UInt32)((double)v * this.mMetresPerLengthUnit));
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected void get_LengthHigh(ref TypedValue<UInt32> aValue)
		{
			aValue = BoxValue<UInt32>(this.mLengthHighTextBox, v => (UInt32)((double)v * this.mMetresPerLengthUnit));
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected unsafe void set_LengthLow(TypedValue<UInt32> aValue)
		{
			SetLength(this.mLengthLowTextBox, aValue);
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected unsafe void set_LengthHigh(TypedValue<UInt32> aValue)
		{
			SetLength(this.mLengthHighTextBox, aValue);
		}

		private unsafe void SetLength(NumericTextBox_t aBox, TypedValue<UInt32> aValue)
		{
			try
			{
				if (aValue.IsKnown())
				{
					aBox.Value = (decimal)(*aValue.Value() / this.mMetresPerLengthUnit);
				}
				else
				{
					aBox.ClearValue();
				}
			}
			finally
			{
				if (aValue != null)
				{
					aValue.Dispose();
				}
			}
		}

		/// <summary>
		/// The boxes show whole hours; the filter keeps seconds.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		protected void get_DurationLow(ref TypedValue<Double> aValue)
		{
			aValue = BoxValue<Double>(this.mDurationLowTextBox, v => (double)v * TimeUnits.MinutesPerHour * TimeUnits.SecondsPerMinute);
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected void get_DurationHigh(ref TypedValue<Double> aValue)
		{
			aValue = BoxValue<Double>(this.mDurationHighTextBox, v => (double)v * TimeUnits.MinutesPerHour * TimeUnits.SecondsPerMinute);
		}

		/// <summary>
		/// Index 0 is any date; 1, 2 and 3 are the last day, week and month (in seconds), the
		/// buckets set_CreatedSearchOffset sorts an offset into.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		protected void get_CreatedSearchOffset(ref TypedValue<Double> aValue)
		{
			double[] vDays = { 0, 1, 7, 30 };
			int vIndex = this.mCreatedDateRangeComboBox.SelectedIndex;
			aValue = (vIndex <= 0 || vIndex >= vDays.Length) ? new TypedValue<Double>()
				: new TypedValue<Double>(vDays[vIndex] * TimeUnits.HoursPerDay * TimeUnits.MinutesPerHour * TimeUnits.SecondsPerMinute);
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected void get_MinRating(ref TypedValue<Int32> aValue)
		{
			int vIndex = this.mMinRatingComboBox.SelectedIndex;
			aValue = vIndex <= 0 ? new TypedValue<Int32>() : new TypedValue<Int32>(vIndex);
		}

		/// <summary>
		/// Difficulties run 1 to 5 (index + 1); the lowest low and the highest high bound nothing.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		protected void get_DifficultyLow(ref TypedValue<UInt32> aValue)
		{
			int vIndex = this.mDifficultyLowComboBox.SelectedIndex;
			aValue = vIndex <= 0 ? new TypedValue<UInt32>() : new TypedValue<UInt32>((UInt32)(vIndex + 1));
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected void get_DifficultyHigh(ref TypedValue<UInt32> aValue)
		{
			int vIndex = this.mDifficultyHighComboBox.SelectedIndex;
			aValue = (vIndex < 0 || vIndex >= 4) ? new TypedValue<UInt32>() : new TypedValue<UInt32>((UInt32)(vIndex + 1));
		}

		/// <summary>
		/// The first activity is any; the last takes the typed activity; the others are their text.
		/// </summary>
		[System.Runtime.CompilerServices.SpecialName]
		protected void get_AdventureType(ref AdventureTypeValue_t aValue)
		{
			int vIndex = this.mActivityComboBox.SelectedIndex;
			int vLastIndex = this.mActivityComboBox.Items.Count - 1;
			if (vIndex <= 0)
			{
				aValue = new AdventureTypeValue_t();
			}
			else if (vIndex == vLastIndex)
			{
				aValue = String.IsNullOrEmpty(this.mActivityTextBox.Text) ? new AdventureTypeValue_t() : new AdventureTypeValue_t(this.mActivityTextBox.Text);
			}
			else
			{
				aValue = new AdventureTypeValue_t(this.mActivityComboBox.Items[vIndex].ToString());
			}
		}

		[System.Runtime.CompilerServices.SpecialName]
		protected void set_AdventureType(AdventureTypeValue_t aValue)
		{
			try
			{
				int vLastIndex = this.mActivityComboBox.Items.Count - 1;
				if (!aValue.IsKnown())
				{
					this.mActivityComboBox.SelectedIndex = 0;
					return;
				}
				for (int vIndex = 1; vIndex < vLastIndex; ++vIndex)
				{
					if (this.mActivityComboBox.Items[vIndex].ToString() == aValue.Value())
					{
						this.mActivityComboBox.SelectedIndex = vIndex;
						return;
					}
				}
				this.mActivityTextBox.Text = aValue.Value();
				this.mActivityTextBox.Tag = aValue.Value();
				this.mActivityComboBox.SelectedIndex = vLastIndex;
			}
			finally
			{
				if (aValue != null)
				{
					aValue.Dispose();
				}
			}
		}

		/// <summary>
		/// The length unit follows the user's units; lengths already shown keep their distance.
		/// </summary>
		private void InitializeDistanceFields()
		{
			double vMetresPerUnit = Module1.UnitsAreMetric ? cMetresPerKilometre : cMetresPerMile;
			if (this.mMetresPerLengthUnit != 0.0 && this.mMetresPerLengthUnit != vMetresPerUnit)
			{
				TypedValue<UInt32> vLow = null;
				TypedValue<UInt32> vHigh = null;
				this.get_LengthLow(ref vLow);
				this.get_LengthHigh(ref vHigh);
				this.mMetresPerLengthUnit = vMetresPerUnit;
				this.set_LengthLow(vLow);
				this.set_LengthHigh(vHigh);
			}
			this.mMetresPerLengthUnit = vMetresPerUnit;
			this.mLengthUnitsLabel.Text = Module1.GetResourceManager().GetString(Module1.UnitsAreMetric ? "km" : "mi");
		}

		private void ReleaseResources()
		{
			NativeInterop.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= new UnitsUpdatedHandler_t(this.HandleUnitsUpdated);
			if (this.components != null)
			{
				this.components.Dispose();
			}
		}
	}
}
