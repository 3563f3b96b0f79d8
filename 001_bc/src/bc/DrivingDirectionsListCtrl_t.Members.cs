using System.Windows.Forms;

namespace bc
{
	partial class DrivingDirectionsListCtrl_t
	{
		/// <summary>
		/// The selected direction lines go to the clipboard as text, one a line.
		/// </summary>
		private void OnCopy()
		{
			string vText = GetSelectedText();
			if (vText.Length != 0)
			{
				Clipboard.SetText(vText);
			}
		}

		/// <summary>
		/// Leaves the active route, units and geo settings events the constructor followed, lets
		/// the route's lines go and frees the components.
		/// </summary>
		private void awhn()
		{
			Module1.GetActiveData().Events().ActiveRouteSubSelectionChanged -= new ActiveDataEventHandler_t(HandleActiveRouteSubSelectionChanged);
			NativeInterop.Singleton_t<UnitsEvents_t>.Instance.UnitsUpdated -= new UnitsUpdatedHandler_t(HandleUnitsUpdated);
			Module1.GetActiveData().Events().ActiveRouteUpdated -= new ActiveDataEventHandler_t(HandleActiveRouteDataUpdated);
			Module1.GetSettingsEventsInstance().GeoSettingsChanged -= new GeoSettingsChangedHandler_t(HandleGeoSettingsChanged);
			mRoute = null;
			Module1.ReleaseRouteLines(mRouteLines);
			mRouteLines.Clear();
			if (mComponents != null)
			{
				mComponents.Dispose();
			}
		}
	}
}
