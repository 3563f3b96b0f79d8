using System.Windows.Forms;
using NativeInterop;

namespace bc
{
	internal partial class GpiFileDataResultDetails_t
	{
		/// <summary>
		/// Shows a GPI item's description in the browser and its position in the current
		/// coordinate format, which follows the geo settings until the properties are hidden.
		/// </summary>
		public GpiFileDataResultDetails_t(string aDescription, PositionTag_t aPosition)
		{
			mPositionTag = aPosition;
			InitializeComponent();
			mPositionBinding = new Binding("Text", this, "Position", true, DataSourceUpdateMode.Never);
			mPositionBinding.Format += Singleton_t<DataBindingConverter_t>.Instance.HandlePositionFormat;
			mPosition.DataBindings.Add(mPositionBinding);
			Module1.GetSettingsEventsInstance().GeoSettingsChanged += new GeoSettingsChangedHandler_t(HandleGeoSettingsChanged);
			mBrowser.DocumentText = aDescription ?? string.Empty;
		}
	}
}
