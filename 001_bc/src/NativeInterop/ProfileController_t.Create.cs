using Standard;

namespace bc
{
	partial class ProfileController_t
	{
		/// <summary>
		/// Gives both plots the data last displayed, read from the display database: one route or
		/// track by its name, or the lists of routes or tracks (each an iterator on the item). Built
		/// only when a rebuild is pending and the page shows; a change made while the page is
		/// hidden is built when it shows.
		/// </summary>
		private unsafe void CreateProfile()
		{
			if (!mRebuildNeeded || mProfilePage == null || !mProfilePage.Visible)
			{
				return;
			}
			mRebuildNeeded = false;
			gdb.Database_t* vDatabase = Module1.GetSelection().DisplayDatabase();
			switch (mProfileType)
			{
				case ProfileInputType_t.eRoute:
				{
					gdb.RouteId_t* vId = mRoute.Id;
					gdb.Route_t* vRoute = Module1.FindRoute(vDatabase, vId);
					mUpperProfile.SetProfile((NativeString*)((byte*)vId + 28), vRoute);
					mLowerProfile.SetProfile((NativeString*)((byte*)vId + 28), vRoute);
					break;
				}
				case ProfileInputType_t.eTrack:
				{
					gdb.TrackId_t* vId = mTrack.Id;
					gdb.Track_t* vTrack = Module1.FindTrack(vDatabase, vId);
					mUpperProfile.SetProfile((NativeString*)((byte*)vId + 28), vTrack);
					mLowerProfile.SetProfile((NativeString*)((byte*)vId + 28), vTrack);
					break;
				}
				case ProfileInputType_t.eMultipleRoutes:
				{
					RouteList2 vRoutes = new RouteList2();
					foreach (RouteIntf_t vRoute in mRoutes)
					{
						gdb.rte_iterator vIterator;
						*(int*)&vIterator = (int)Module1.FindRoute(vDatabase, vRoute.Id);
						Module1.InsertRouteIterator(&vRoutes, &vIterator);
					}
					mUpperProfile.SetProfile(&vRoutes);
					mLowerProfile.SetProfile(&vRoutes);
					Module1.ClearRouteVector(&vRoutes);
					break;
				}
				case ProfileInputType_t.eMultipleTracks:
				{
					TrackList2 vTracks = new TrackList2();
					foreach (TrackTag_t vTrack in mTracks)
					{
						gdb.trk_iterator vIterator;
						*(int*)&vIterator = (int)Module1.FindTrack(vDatabase, vTrack.Id);
						Module1.InsertTrackIterator(&vTracks, &vIterator);
					}
					mUpperProfile.SetProfile(&vTracks);
					mLowerProfile.SetProfile(&vTracks);
					Module1.ClearTrackVector(&vTracks);
					break;
				}
				default:
					return;
			}
			if (ProfileCreated != null)
			{
				ProfileCreated(this, System.EventArgs.Empty);
			}
		}
	}
}
