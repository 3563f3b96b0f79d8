using System.Windows.Forms;
using NativeInterop;

namespace bc
{
	internal partial class GeoTagDialog_t
	{
		/// <summary>
		/// The geotag wizard starts on its location page with empty photo lists (matched, tagged,
		/// failed), no time shift and the saved options.
		/// </summary>
		public unsafe GeoTagDialog_t(Form aOwner)
			: base(aOwner)
		{
			mPhotosMatches = new NativePhotoListHandle(Module1.CreatePhotoCollection());
			mGeoTaggedPhotos = new NativePhotoListHandle(Module1.CreatePhotoCollection());
			mGeoTagFailedPhotos = new NativePhotoListHandle(Module1.CreatePhotoCollection());
			// A time span is one double (seconds); the shift starts at zero.
			App.Core.TimeSpan_t* vShift = (App.Core.TimeSpan_t*)Module1.@new(8u);
			*(double*)vShift = 0.0;
			mTimeShift = new TimeSpanHandle(vShift);
			mOptions = new GeoTagOptions_t();
			InitializeComponent();
			mLocationPage = new GeoTagLocationPage_t(this);
			mOptionsPage = new GeoTagOptionsPage_t(this);
			mPreviewPage = new GeoTagPreviewPage_t(this);
			mResultsPage = new GeoTagResultsPage_t(this);
			ShowPage(mLocationPage);
		}
	}

	internal partial class GeoTagOptionsPage_t
	{
		/// <summary>The options page starts from the saved choice of creating waypoints.</summary>
		public GeoTagOptionsPage_t(GeoTagDialog_t aParentDialog)
		{
			mParentDialog = aParentDialog;
			InitializeComponent();
			mCreateWaypointsOption.Checked = mParentDialog.Options.CreateWaypoints;
		}
	}
}
