using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
	/// <summary>
	/// The join list's edits: the routes are put one after the other, in the list's order, into the
	/// joined route (the active route while the dialog is up), which the subclass then recalculates;
	/// Finish keeps it, Rollback deletes it.
	/// </summary>
	unsafe abstract partial class RouteJoin_t
	{
		/// <summary>
		/// Lists the routes of the index, in its order, and joins them at once.
		/// </summary>
		protected RouteJoin_t(boost.multi_index.RouteIndex* aRoutes)
		{
			mRoutes = new List<FeatureJoinIntf_t.FeatureIntf_t>();
			mEndpoints = new EndpointHandle(null);
			mJoinedRoute = new NativeRouteIdHandle();
			Module1.ForEachRouteInIndex(aRoutes, (aId, aRoute) => mRoutes.Add(new Route_t(aId, aRoute)));
			UpdateJoinedRoute();
		}

		public virtual string Caption()
		{
			return "Join Routes";
		}

		/// <summary>
		/// The join dialog wears the icon of the window it is opened over.
		/// </summary>
		public virtual Icon Icon()
		{
			return FeatureJoinOrder_t.OwnerIcon();
		}

		public virtual void MoveFeatureUp(FeatureJoinIntf_t.FeatureIntf_t aFeature)
		{
			if (FeatureJoinOrder_t.Move(mRoutes, aFeature, -1))
			{
				UpdateJoinedRoute();
			}
		}

		public virtual void MoveFeatureDown(FeatureJoinIntf_t.FeatureIntf_t aFeature)
		{
			if (FeatureJoinOrder_t.Move(mRoutes, aFeature, 1))
			{
				UpdateJoinedRoute();
			}
		}

		/// <summary>
		/// Reverses the route in place, so the joined route must be rebuilt afterwards.
		/// </summary>
		public virtual void ReverseFeature(FeatureJoinIntf_t.FeatureIntf_t aFeature)
		{
			Module1.InvertRoute(((Route_t)aFeature).mRoute.Get());
			UpdateJoinedRoute();
		}

		/// <summary>
		/// Shows which part of the joined route the picked feature is.
		/// </summary>
		public virtual void HighlightFeature(FeatureJoinIntf_t.FeatureIntf_t aFeature)
		{
			Module1.HighlightRoute(aFeature == null ? null : ((Route_t)aFeature).mRoute.Get());
		}

		/// <summary>
		/// Keeps the joined route as it stands.
		/// </summary>
		public virtual void Finish()
		{
			Module1.HighlightRoute(null);
			StopWatching();
		}

		/// <summary>
		/// Deletes the joined route; the routes it was made from stay as they were.
		/// </summary>
		public virtual void Rollback()
		{
			Module1.HighlightRoute(null);
			StopWatching();
			if (mJoinedRoute.Get() != null)
			{
				Module1.DeleteRoute(mJoinedRoute.Get());
				mJoinedRoute.Reset(null);
			}
		}

		/// <summary>
		/// Rebuilds the joined route from the routes in the list's order, makes it the active route
		/// and has the subclass recalculate it; with the list empty there is no joined route.
		/// </summary>
		protected void UpdateJoinedRoute()
		{
			List<IntPtr> vRoutes = new List<IntPtr>();
			foreach (FeatureJoinIntf_t.FeatureIntf_t vFeature in mRoutes)
			{
				vRoutes.Add((IntPtr)((Route_t)vFeature).mRoute.Get());
			}
			StopWatching();
			gdb.RouteId_t* vJoined = mJoinedRoute.Get();
			gdb.RouteId_t* vResult = Module1.JoinRoutesInto(vJoined, vRoutes);
			if (vResult != vJoined)
			{
				mJoinedRoute.Reset(vResult);
			}
			if (vResult != null && Module1.GetRouteManager().ActiveRouteIsKnown())
			{
				RecalculateJoinedRoute(Module1.GetRouteManager().ActiveRoute());
			}
			Module1.GetRouteManager().Events().ActiveRouteChanged += new ActiveDataEventHandler_t(HandleActiveRouteChanged);
		}

		private void StopWatching()
		{
			Module1.GetRouteManager().Events().ActiveRouteChanged -= new ActiveDataEventHandler_t(HandleActiveRouteChanged);
		}

		/// <summary>
		/// Lets go of the routes in the list (the join owns them).
		/// </summary>
		private void ReleaseResources()
		{
			StopWatching();
			if (mRoutes != null)
			{
				foreach (FeatureJoinIntf_t.FeatureIntf_t vFeature in mRoutes)
				{
					vFeature.Dispose();
				}
				mRoutes.Clear();
			}
		}

		unsafe public partial class Route_t
		{
			/// <summary>
			/// The feature holds its own copies of the route and its id, named as the route is.
			/// </summary>
			public Route_t(gdb.RouteId_t* aId, gdb.Route_t* aRoute)
			{
				mRouteId = new NativeRouteIdHandle(Module1.CloneRouteId(aId));
				mRoute = new RouteHandle();
				mRoute.Reset(Module1.CloneRoute(aRoute));
				mName = Module1.GetRouteName(aRoute);
			}

			/// <summary>
			/// The route's own release step before its handles go; it holds nothing else.
			/// </summary>
			private void ReleaseResources()
			{
			}
		}
	}
}
