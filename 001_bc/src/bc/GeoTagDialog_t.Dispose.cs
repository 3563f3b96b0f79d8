namespace bc
{
	internal partial class GeoTagDialog_t
	{
		/// <summary>
		/// The wizard's pages are released with it, the ones not in view as well (only the page in
		/// view is among its controls).
		/// </summary>
		private void DisposeManaged()
		{
			if (components != null)
			{
				components.Dispose();
			}
			mLocationPage.Dispose();
			mOptionsPage.Dispose();
			mPreviewPage.Dispose();
			mResultsPage.Dispose();
		}
	}

	internal partial class GeoTagLocationPage_t
	{
		private void DisposeManaged()
		{
			if (components != null)
			{
				components.Dispose();
			}
			mFolderBrowserDialog.Dispose();
		}
	}

	internal partial class GeoTagOptionsPage_t
	{
		private void DisposeManaged()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
	}
}
