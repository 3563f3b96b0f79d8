using System;
using System.IO;
using System.Windows.Forms;
using Microsoft.Win32;

namespace bc
{
  /// <summary>
  /// The trip commands of the main menu while the itinerary shows: paste the copied stops after the
  /// selected stop or in the selected day (a cut stop moves), open the selected day's or stop's route properties, and
  /// print the itinerary through a browser page written for it.
  /// </summary>
  unsafe partial class TripPlannerManager_t
  {
    private const string cPageSetupKey = @"Software\Microsoft\Internet Explorer\PageSetup";

    /// <summary>
    /// Paste the copied stops after the selected stop, or at the end of the selected day; a cut stop
    /// moves (it leaves its day first). The day then shows its stops again.
    /// </summary>
    public void Paste()
    {
      TripPlannerItineraryItemControllerBase_t lItem = GetSelectedItem();
      TripPlannerWaypointItemController_t lStop = lItem as TripPlannerWaypointItemController_t;
      TripPlannerDayController_t lDay = (lStop != null ? lStop.Parent : lItem) as TripPlannerDayController_t;
      if (lDay == null)
      {
        return;
      }
      int lDayListId = lDay.ListId;
      int lIndex = lStop != null ? lStop.RouteViaIndex + 1 : Module1.GetItineraryWaypoints(lDayListId).Count;
      TripPlannerWaypointItemController_t lCutItem = GetCutItem() as TripPlannerWaypointItemController_t;
      if (lCutItem != null && lCutItem != lStop)
      {
        lIndex -= lCutItem.ListId == lDayListId && lCutItem.RouteViaIndex < lIndex ? 1 : 0;
        lCutItem.Delete();
      }
      Module1.PasteInItinerary(lDayListId, lIndex);
      lDay = GetTripPlannerDayController(&lDayListId);
      if (lDay != null)
      {
        lDay.Refresh();
      }
    }

    /// <summary>
    /// Open the properties of the route behind the selected day or waypoint.
    /// </summary>
    public void OpenAdvanced()
    {
      TripPlannerItineraryItemControllerBase_t lItem = GetSelectedItem();
      Database.RouteId_t* lRouteId = null;
      if (lItem is TripPlannerDayController_t)
      {
        lRouteId = ((TripPlannerDayController_t)lItem).RouteId;
      }
      else if (lItem is TripPlannerWaypointItemController_t)
      {
        lRouteId = ((TripPlannerWaypointItemController_t)lItem).RouteId;
      }
      if (lRouteId != null)
      {
        Module1.GetSelection().Set(RouteTag_t.Route(lRouteId));
        Module1.GetUserDataEditor().ShowProperties();
      }
    }

    /// <summary>
    /// Print the itinerary: the trip is written as a page to a temporary file and previewed for
    /// printing once the browser has loaded it.
    /// </summary>
    public void PrintTrip()
    {
      if (mPrintTripWebBrowswer == null)
      {
        mPrintTripWebBrowswer = new WebBrowser();
        mPrintTripWebBrowswer.ScriptErrorsSuppressed = true;
        mPrintTripWebBrowswer.DocumentCompleted += HandlePrintTripDocumentCompleted;
      }
      mPrintingTempPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".html");
      Module1.WriteTripItinerary(CurrentTripFolderId, mPrintingTempPath);
      mPrintTripWebBrowswer.Navigate(mPrintingTempPath);
    }

    /// <summary>
    /// The browser's own page header and footer are left off the printed trip and put back after.
    /// </summary>
    private void HandlePrintTripDocumentCompleted(object aSender, WebBrowserDocumentCompletedEventArgs aArgs)
    {
      using (RegistryKey lKey = Registry.CurrentUser.CreateSubKey(cPageSetupKey))
      {
        mTheBrowserHeader = lKey.GetValue("header");
        mTheBrowserFooter = lKey.GetValue("footer");
        lKey.SetValue("header", TripName);
        lKey.SetValue("footer", string.Empty);
        try
        {
          mPrintTripWebBrowswer.ShowPrintPreviewDialog();
        }
        finally
        {
          RestorePageSetupValue(lKey, "header", mTheBrowserHeader);
          RestorePageSetupValue(lKey, "footer", mTheBrowserFooter);
          File.Delete(mPrintingTempPath);
        }
      }
    }

    private static void RestorePageSetupValue(RegistryKey aKey, string aName, object aValue)
    {
      if (aValue == null)
      {
        aKey.DeleteValue(aName, false);
      }
      else
      {
        aKey.SetValue(aName, aValue);
      }
    }
  }
}
