/*
 * A singleton that answers product-specific questions: which tools and options to show, which URLs
 * and feedback address to use, and which default searches to run. It also launches dialogs and
 * creates the annotated rubber band. Almost every member forwards its arguments unchanged to one
 * private ApplicationFeaturesImpl_t and returns that object's answer. SupportSonar and SupportYelp
 * instead return fixed values without consulting it.
 */
using System.Runtime.InteropServices;
using System.Collections.Generic;
using System.Collections.Specialized;
namespace bc
{
	internal class ApplicationFeatures_t : NativeInterop.Singleton_t<ApplicationFeatures_t>
	{
		/// <summary>
		/// Built together with the singleton and not reassigned in this class, so every forwarding
		/// call reaches the same implementation object.
		/// </summary>
		private ApplicationFeaturesImpl_t mImpl = new ApplicationFeaturesImpl_t();

		/// <summary>
		/// Private, so other code cannot create a second instance with new.
		/// </summary>
		private ApplicationFeatures_t()
		{
		}

		public System.Drawing.Icon Icon()
		{
		    return mImpl.Icon();
		}

		public System.Drawing.Image Logo()
		{
		    return mImpl.Logo();
		}

		/// <summary>
		/// U1 marshals each bool result as a single byte for native callers; the other flag methods
		/// use the same attribute.
		/// </summary>
		[return: MarshalAs(UnmanagedType.U1)]
		public bool DisplayAnnotatedRubberBandForTracks()
		{
		    return mImpl.DisplayAnnotatedRubberBandForTracks();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool DisplayAnnotatedRubberBandForRoutes()
		{
		    return mImpl.DisplayAnnotatedRubberBandForRoutes();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool DisplayAnnotatedRubberBandForRuler()
		{
		    return mImpl.DisplayAnnotatedRubberBandForRuler();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool DisplayAnnotatedRubberBandForBirdsEye()
		{
		    return mImpl.DisplayAnnotatedRubberBandForBirdsEye();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool DisplayAutoRouteTool()
		{
		    return mImpl.DisplayAutoRouteTool();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool DisplayMarineRouteTool()
		{
		    return mImpl.DisplayMarineRouteTool();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool DisplayGeoTagOption()
		{
		    return mImpl.DisplayGeoTagOption();
		}

		/// <summary>
		/// The box pointer goes through unchanged, so the caller must keep it valid for the whole
		/// call.
		/// </summary>
		public unsafe void LaunchBirdsEyeWizard(geo.Box_t* aBox, DataDevice_t aDevice, string aDefaultName)
		{
		    mImpl.LaunchBirdsEyeWizard(aBox, aDevice, aDefaultName);
		}

		public unsafe void LaunchBirdsEyeRefundDialog(gdb.JnxOverlayDataId_t* aOverlayDataId)
		{
		    mImpl.LaunchBirdsEyeRefundDialog(aOverlayDataId);
		}

		public ProfileDisplayType_t ProfileType()
		{
		    return mImpl.ProfileType();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool AllowRouteRecalc()
		{
		    return mImpl.AllowRouteRecalc();
		}

		public WaypointCreateDEMOption_t WaypointDEMOption()
		{
		    return mImpl.WaypointDEMOption();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool UseChartIcon()
		{
		    return mImpl.UseChartIcon();
		}

		/// <summary>
		/// Passed on as the implementation returns it, with no copy made here.
		/// </summary>
		public StringCollection BackupImageDirectories()
		{
		    return mImpl.BackupImageDirectories();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool DisplayDeviceSoftwareUpdateOptions()
		{
		    return mImpl.DisplayDeviceSoftwareUpdateOptions();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool UpdateViaWebsite()
		{
		    return mImpl.UpdateViaWebsite();
		}

		/// <summary>
		/// All native pointers and the line width are forwarded as is, and the returned rubber band
		/// comes from the implementation. Each pointer must stay valid for as long as the
		/// implementation needs it.
		/// </summary>
		public unsafe NativeInterop.RubberBandIntf_t CreateAnnotatedRubberBand(System.Windows.Forms.Control aControl, 
		                                                               MapDisplay.NearestSearchIntf_t* aNearestSearch, 
		                                                               MapDisplay.GeoProjectorIntf_t*  aProjector, 
		                                                               MapDisplay.ToolDisplayLayer_t*  aLayer, 
		                                                               geo.Position_t*          aStartPos,
		                                                               int                      aLineWidth)
		{
		    return mImpl.CreateAnnotatedRubberBand(aControl, aNearestSearch, aProjector, aLayer, aStartPos, aLineWidth);
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool DisplayActivityProfiles()
		{
		    return mImpl.DisplayActivityProfiles();
		}

		/// <summary>
		/// The URL and email getters in this group return the implementation's strings unchanged.
		/// </summary>
		public string GettingStartedVideoUrl()
		{
		    return mImpl.GettingStartedVideoUrl();
		}

		public string AdventuresUrl()
		{
		    return mImpl.AdventuresUrl();
		}

		public string TutorialVideosUrl()
		{
		    return mImpl.TutorialVideosUrl();
		}
		
		public string ApplicationFeedBackEmail()
		{
		    return mImpl.ApplicationFeedBackEmail();
		}
		
		public string HelpUrl()
		{
		    return mImpl.HelpUrl();
		}
		
		public string EulaUrl()
		{
		    return mImpl.EulaUrl();
		}

		public string SupportCenterUrl()
		{
		    return mImpl.SupportCenterUrl();
		}

		public string BuyMapsUrl()
		{
		    return mImpl.BuyMapsUrl();
		}

		public string ForumsUrl()
		{
		    return mImpl.ForumsUrl();
		}
			
		[return: MarshalAs(UnmanagedType.U1)]
		public bool SupportDorlerenAdventures()
		{
		    return mImpl.SupportDorlerenAdventures();
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		public bool SupportGeocaches()
		{
		    return mImpl.SupportGeocaches();
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SupportMtpDevices()
		{
		    return mImpl.SupportMtpDevices();
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		public bool SupportSonar()
		{
		    // Fixed false: the implementation is never asked.
		    return false; //no support by default
		}

		[return: MarshalAs(UnmanagedType.U1)]
		public bool SupportYelp()
		{
		    // Fixed true, whatever the implementation would report.
		    return true;
		}
		
		[return: MarshalAs(UnmanagedType.U1)]
		public bool PrintMarineRouteDirections()
		{
		    return mImpl.PrintMarineRouteDirections();
		}
		
		/// <summary>
		/// Returns the implementation's list itself; no copy is made in this method.
		/// </summary>
		public List<SearchType_t> DefaultSearchTypes()
		{
		    return mImpl.DefaultSearchTypes();
		}
	}
}
