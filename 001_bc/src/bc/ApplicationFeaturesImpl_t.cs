/*
 * Answers the application's questions about which features it offers. Each method returns a
 * constant flag or option, or a link built from the selected language and the program version.
 * Nothing is stored: each call builds its result again, so the icon, image, list or collection it
 * returns is new each time. Two methods start work instead of answering. One asks the birds-eye
 * tag from Module1 to create imagery, and the other shows a modal refund dialog owned by the main
 * window.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;

using NativeInterop;
using geo;

using AppLifeCycle;
using Cli.Infrastructure;

namespace bc
{
   internal class ApplicationFeaturesImpl_t
   {
      public ApplicationFeaturesImpl_t()
      {
      }

      /// <summary>
      /// The program's icon, as its executable carries it.
      /// </summary>
      public System.Drawing.Icon Icon()
      {
         // The icon comes from the running executable. Each call returns a new Icon, which the
         // caller owns and disposes.
         return System.Drawing.Icon.ExtractAssociatedIcon(Application.ExecutablePath);
      }

      /// <summary>
      /// The product's logo: the program's icon as an image.
      /// </summary>
      public System.Drawing.Image Logo()
      {
         // ToBitmap makes a separate bitmap, so the icon can be disposed at once. The returned
         // image belongs to the caller.
         using (System.Drawing.Icon icon = Icon())
         {
            return icon.ToBitmap();
         }
      }

      /// <summary>
      /// A rubber band that shows its length and bearing as it is drawn on the control's tool layer.
      /// </summary>
      public unsafe RubberBandIntf_t CreateAnnotatedRubberBand(Control aControl,
                                                              MapDisplay.NearestSearchIntf_t* aNearestSearch,
                                                              MapDisplay.GeoProjectorIntf_t* aProjector,
                                                              MapDisplay.ToolDisplayLayer_t* aLayer,
                                                              Position_t* aStartPos,
                                                              int aLineWidth)
      {
         // The native pointers are passed on unchanged; nothing here checks them for null.
         return new AnnotatedRubberBand_t(aControl, aNearestSearch, aProjector, aLayer, aStartPos, aLineWidth);
      }

      public bool DisplayActivityProfiles()
      {
         return true;
      }

      /// <summary>
      /// Of the four tools asked about, only the ruler gets the annotated rubber band; tracks,
      /// routes and the birds-eye tool get false.
      /// </summary>
      public bool DisplayAnnotatedRubberBandForTracks()
      {
         return false;
      }

      public bool DisplayAnnotatedRubberBandForRoutes()
      {
         return false;
      }
      
      public bool DisplayAnnotatedRubberBandForRuler()
      {
         return true;
      }

      public bool DisplayAnnotatedRubberBandForBirdsEye()
      {
         return false;
      }

      public bool DisplayAutoRouteTool()
      {
         return true;
      }

      public bool DisplayMarineRouteTool()
      {
         return false;
      }

      public bool DisplayGeoTagOption()
      {
         return true;
      }

      public unsafe void LaunchBirdsEyeWizard(
         Box_t* aBox,
         DataDevice_t aDevice,
         String aDefaultName)
      {
         // The box, device and default name go unchanged to the birds-eye tag that Module1 holds.
         Module1.GetBirdsEyeTag().CreateBirdsEyeImagery(aBox, aDevice, aDefaultName);
      }

      public unsafe void LaunchBirdsEyeRefundDialog(gdb.JnxOverlayDataId_t* aOverlayDataId)
      {
         // The dialog copies the overlay id in its constructor, so aOverlayDataId only needs to be
         // valid until then. ShowDialog blocks until the dialog closes, and the using block then
         // disposes it along with its native handles.
         using (BirdsEyeRefundDialog_t dialog = new BirdsEyeRefundDialog_t(
            Module1.GetApplication().MainWindowHandle, aOverlayDataId))
         {
            dialog.ShowDialog();
         }
      }

      public ProfileDisplayType_t ProfileType()
      {
         return ProfileDisplayType_t.eElevation;
      }

      public bool AllowRouteRecalc()
      {
         return true;
      }

      public WaypointCreateDEMOption_t WaypointDEMOption()
      {
         return WaypointCreateDEMOption_t.eOnlyElevation;
      }

      // Determines which type of map feature to use
      public bool UseChartIcon()
      {
         return false;
      }

      /// <summary>
      /// Image folders that a backup holds beside the data folder; this build keeps its images in
      /// the data folder, so there are none.
      /// </summary>
      public System.Collections.Specialized.StringCollection BackupImageDirectories()
      {
         return new System.Collections.Specialized.StringCollection();
      }

      public bool DisplayDeviceSoftwareUpdateOptions()
      {
         return true;
      }

      public bool UpdateViaWebsite()
      {
         return false;
      }
      
      public string GettingStartedVideoUrl()
      {
         // Only the language code "de" selects its own video. Any other code, for example "fr",
         // gets the default video.
         return (Module1.GetSelectedLanguage() == "de") ? 
            "https://www.youtube.com/embed/VFQkGK-vyLg?autoplay=1&fs=0&html5=1" : 
            "https://www.youtube.com/embed/X3fmNBCL9R4?autoplay=1&fs=0&html5=1";
      }


      public string AdventuresUrl()
      {
         // The selected language code fills the single placeholder, so each language has its own
         // page. A code with no page on the server still yields a link.
         return String.Format(
            "https://static.vendorcdn.example/basecamp/{0}/Content/adventures_about.htm", 
            Module1.GetSelectedLanguage());
      }


      public string TutorialVideosUrl()
      {
         return (Module1.GetSelectedLanguage() == "de") ? 
            "https://www.youtube.com/user/ExampleChannelDE/videos?query=BaseCamp+PC" : 
             "https://www8.vendor.example/learningcenter/training/basecamp/#PC";
      }

      public string ApplicationFeedBackEmail()
      {
         return "win.basecamp@vendor.example";
      }

      public string HelpUrl()
      {
         // Only the major and minor parts go into the path: version 4.7.3 gives "4_7", so patch
         // releases share one set of help pages.
         Version version = Cli.Infrastructure.AppMetaData.Version;
         String versionString = String.Format("{0}_{1}", version.Major, version.Minor);
         return String.Format(
         "https://static.vendorcdn.example/basecamp/{0}/{1}/Default.htm",
            versionString,
            Module1.GetSelectedLanguage());
      }

      // Current generic URL
      public string EulaUrl()
      {
         // use language specific EULA
         return String.Format(
         "https://developer.vendor.example/apps/BaseCamp/eula/{0}.htm", Module1.GetSelectedLanguage());
      }

      public string SupportCenterUrl()
      {
         return "https://support.vendor.example/basecamp";
      }

      public string BuyMapsUrl()
      {
         return "https://shop.vendor.example/maps";
      }

      public string ForumsUrl()
      {
         return "https://forums.vendor.example/basecamp";
      }

      public bool SupportDorlerenAdventures()
      {
         return true;
      }

      public bool SupportMtpDevices()
      {
         return true;
      }

      public bool SupportGeocaches()
      {
         return true;
      }
      
      public bool PrintMarineRouteDirections()
      {
         return false;
      }

      public List<SearchType_t> DefaultSearchTypes()
      {
         // Each call returns a new list in the order point, address, user data, so a caller can
         // change it without affecting later calls.
         List<SearchType_t> list = new List<SearchType_t>();
         list.Add(SearchType_t.ePoint);
         list.Add(SearchType_t.eAddress);
         list.Add(SearchType_t.eUserData);
         return list;
      }
   }
}
