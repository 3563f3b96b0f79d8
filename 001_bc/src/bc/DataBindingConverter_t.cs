using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// Format and Parse handlers of the property pages' bindings: values are kept in the units of
	/// the data (metres, degrees Celsius, square metres, metres per second, seconds) and shown in
	/// the user's units. A text that does not parse stays shown in its control until the control's
	/// error value is reset.
	/// </summary>
	internal class DataBindingConverter_t
	{
		private readonly Dictionary<Control, string> mErrorValues = new Dictionary<Control, string>();
		// The text each binding last showed and the value shown in it: Mono's binding writes every
		// box back when its form validates (.NET only an edited one), and a text left as it was
		// shown gives back that value, not one rounded to the text.
		private readonly Dictionary<Binding, KeyValuePair<string, object>> mShown = new Dictionary<Binding, KeyValuePair<string, object>>();

		// Made by Singleton_t only; the local grid starts as the options keep it.
		protected DataBindingConverter_t()
		{
			Grid = (geo.Grids_t)Module1.GetUserSettings().ApplicationOptions.LocalGridId;
		}

		public static DataBindingConverter_t Instance
		{
			get { return NativeInterop.Singleton_t<DataBindingConverter_t>.Instance; }
		}

		/// <summary>The grid the local grid position bindings use.</summary>
		public geo.Grids_t Grid { get; set; }

		public void ResetErrorValue()
		{
			mErrorValues.Clear();
			mShown.Clear();
		}

		public void ResetErrorValue(Control aControl)
		{
			mErrorValues.Remove(aControl);
		}

		public void HandleDistanceFormat(object aSender, ConvertEventArgs aArgs)
		{
			Format(aSender, aArgs, vValue => Module1.FormatDistance(Convert.ToDouble(vValue)));
		}

		public void HandleDistanceParse(object aSender, ConvertEventArgs aArgs)
		{
			Parse(aSender, aArgs, vText => Module1.ParseDistance(vText));
		}

		public void HandleElevationFormat(object aSender, ConvertEventArgs aArgs)
		{
			Format(aSender, aArgs, vValue => Module1.FormatElevation(Convert.ToDouble(vValue)));
		}

		public void HandleElevationParse(object aSender, ConvertEventArgs aArgs)
		{
			Parse(aSender, aArgs, vText => Module1.ParseElevation(vText));
		}

		public void HandleDepthFormat(object aSender, ConvertEventArgs aArgs)
		{
			Format(aSender, aArgs, vValue => Module1.FormatDepth(Convert.ToDouble(vValue)));
		}

		public void HandleDepthParse(object aSender, ConvertEventArgs aArgs)
		{
			Parse(aSender, aArgs, vText => Module1.ParseDepth(vText));
		}

		public void HandleTemperatureFormat(object aSender, ConvertEventArgs aArgs)
		{
			Format(aSender, aArgs, vValue => Module1.FormatTemperature(Convert.ToDouble(vValue)));
		}

		public void HandleTemperatureParse(object aSender, ConvertEventArgs aArgs)
		{
			Parse(aSender, aArgs, vText => Module1.ParseTemperature(vText));
		}

		public void HandleAreaFormat(object aSender, ConvertEventArgs aArgs)
		{
			Format(aSender, aArgs, vValue => Module1.FormatArea(Convert.ToDouble(vValue)));
		}

		public void HandleSpeedFormat(object aSender, ConvertEventArgs aArgs)
		{
			Format(aSender, aArgs, vValue => Module1.FormatSpeed(Convert.ToDouble(vValue)));
		}

		/// <summary>A time span, or a number of seconds, shown as hours:minutes:seconds.</summary>
		public void HandleTimeSpanFormat(object aSender, ConvertEventArgs aArgs)
		{
			Format(aSender, aArgs, vValue =>
			{
				TimeSpan vSpan = vValue is TimeSpan ? (TimeSpan)vValue : TimeSpan.FromSeconds(Convert.ToDouble(vValue));
				return string.Format("{0}:{1:D2}:{2:D2}", (int)vSpan.TotalHours, vSpan.Minutes, vSpan.Seconds);
			});
		}

		public void HandlePositionFormat(object aSender, ConvertEventArgs aArgs)
		{
			Format(aSender, aArgs, vValue => Module1.FormatPositionWithGeoSettings((PositionTag_t)vValue));
		}

		public void HandlePositionParse(object aSender, ConvertEventArgs aArgs)
		{
			Parse(aSender, aArgs, vText => Module1.ParsePosition(vText));
		}

		public void HandleLocalGridPositionFormat(object aSender, ConvertEventArgs aArgs)
		{
			Format(aSender, aArgs, vValue => Module1.FormatPositionInGrid((PositionTag_t)vValue, Grid));
		}

		public void HandleLocalGridPositionParse(object aSender, ConvertEventArgs aArgs)
		{
			Parse(aSender, aArgs, vText => Module1.ParsePositionInGrid(vText, Grid));
		}

		/// <summary>
		/// A control with a text that did not parse keeps showing that text.
		/// </summary>
		private void Format(object aSender, ConvertEventArgs aArgs, Func<object, string> aFormat)
		{
			if (aArgs.DesiredType != typeof(string))
			{
				return;
			}
			string vError;
			Control vControl = (aSender as Binding)?.Control;
			if (vControl != null && mErrorValues.TryGetValue(vControl, out vError))
			{
				aArgs.Value = vError;
			}
			else if (aArgs.Value != null && aArgs.Value != DBNull.Value)
			{
				object vValue = aArgs.Value;
				aArgs.Value = aFormat(vValue);
				if (aSender is Binding)
				{
					mShown[(Binding)aSender] = new KeyValuePair<string, object>((string)aArgs.Value, vValue);
				}
			}
		}

		/// <summary>
		/// A text that does not parse is kept as the control's error value, and the bound value
		/// stays as it was (the binding rejects the text).
		/// </summary>
		private void Parse(object aSender, ConvertEventArgs aArgs, Func<string, object> aParse)
		{
			Control vControl = (aSender as Binding)?.Control;
			string vText = aArgs.Value as string;
			if (vText == null)
			{
				return;
			}
			KeyValuePair<string, object> vShown;
			if (aSender is Binding && mShown.TryGetValue((Binding)aSender, out vShown) && vShown.Key == vText)
			{
				aArgs.Value = vShown.Value;
				return;
			}
			try
			{
				aArgs.Value = aParse(vText.Trim());
				if (vControl != null)
				{
					mErrorValues.Remove(vControl);
				}
			}
			catch (FormatException)
			{
				if (vControl != null)
				{
					mErrorValues[vControl] = vText;
				}
				throw;
			}
		}
	}
}
