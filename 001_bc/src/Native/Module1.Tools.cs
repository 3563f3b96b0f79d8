using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Printing;
using System.Windows.Forms;
using bc;

/// <summary>
/// Program glue the map tools and views call: position and time comparisons, database iterator
/// equality, a box's longitude test, the bearing ring's angles and hit test, the drawing tools'
/// choice of tool for a feature and action, and the print system's checks.
/// </summary>
internal unsafe partial class Module1
{
	/// <summary>Two positions are equal when both are missing or both hold the same latitude and longitude.</summary>
	internal static bool PositionsEqual(PositionTag_t aLeft, PositionTag_t aRight)
	{
		if (aLeft == null || aRight == null)
		{
			return aLeft == null && aRight == null;
		}
		return *(long*)aLeft.NativePosition == *(long*)aRight.NativePosition;
	}

	internal static bool PositionsDiffer(PositionTag_t aLeft, PositionTag_t aRight) { return !PositionsEqual(aLeft, aRight); }

	/// <summary>Whether the first time is earlier (times are one 8-byte count).</summary>
	internal static bool IsTimeBefore(App.Core.Time_t* aLhs, App.Core.Time_t* aRhs) { return *(long*)aLhs < *(long*)aRhs; }

	// Database iterators are equal when they stand on the same node.
	internal static bool xfg(gdb.wpt_iterator* aLhs, gdb.wpt_iterator* aRhs) { return *(int*)aLhs == *(int*)aRhs; }
	internal static bool IsRouteIteratorEqual(gdb.rte_iterator* aLhs, gdb.rte_iterator* aRhs) { return *(int*)aLhs == *(int*)aRhs; }
	internal static bool xms(gdb.trk_iterator* aLhs, gdb.trk_iterator* aRhs) { return *(int*)aLhs == *(int*)aRhs; }

	/// <summary>Whether the longitude lies from the box's west edge (at 8) east to its east edge (at 16), over the 180th meridian when the box spans it.</summary>
	internal static bool BoxContainsLongitude(geo.Box_t* aBox, geo.Semicircle_t* aLongitude)
	{
		int vWest = *(int*)((byte*)aBox + 8);
		int vEast = *(int*)((byte*)aBox + 16);
		return unchecked((uint)(*(int*)aLongitude - vWest) <= (uint)(vEast - vWest));
	}

	/// <summary>The bearing of the point seen from the rectangle's centre, in degrees clockwise from up (0 to 360).</summary>
	internal static float GetBearingFromCenter(Rectangle aBounds, Point aPt)
	{
		double vDx = aPt.X - (aBounds.Left + aBounds.Width / 2.0);
		double vDy = aPt.Y - (aBounds.Top + aBounds.Height / 2.0);
		double vAngle = Math.Atan2(vDx, -vDy) * 180.0 / Math.PI;
		return (float)(vAngle < 0 ? vAngle + 360.0 : vAngle);
	}

	/// <summary>Whether the point lies on one of the controls.</summary>
	internal static bool IsPointOnControls(Point aPoint, IList<Control> aList)
	{
		foreach (Control vControl in aList)
		{
			if (vControl.Bounds.Contains(aPoint))
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The tool for an action on a feature: waypoints are created and moved, tracks and routes
	/// created, inserted into, divided, erased and have points moved (routes with the automatic
	/// or the marine route tools, as the program offers them; automatic routes move no single
	/// points here), BirdsEye imagery is created. Anything else has no tool (eNone).
	/// </summary>
	internal static ToolType_t GetToolForAction(DrawingToolController_t.FeatureType_t aFeature, DrawingToolController_t.ActionType_t aAction)
	{
		switch (aFeature)
		{
			case DrawingToolController_t.FeatureType_t.eWaypoint:
				return aAction == DrawingToolController_t.ActionType_t.eCreate ? ToolType_t.eWaypointCreate
					: aAction == DrawingToolController_t.ActionType_t.eMovePoint ? ToolType_t.eWaypointMovePoint : ToolType_t.eNone;
			case DrawingToolController_t.FeatureType_t.eTrack:
				switch (aAction)
				{
					case DrawingToolController_t.ActionType_t.eCreate: return ToolType_t.eTrackCreate;
					case DrawingToolController_t.ActionType_t.eInsert: return ToolType_t.eTrackInsert;
					case DrawingToolController_t.ActionType_t.eMovePoint: return ToolType_t.eTrackMovePoint;
					case DrawingToolController_t.ActionType_t.eErase: return ToolType_t.eTrackErase;
					case DrawingToolController_t.ActionType_t.eDivide: return ToolType_t.eTrackDivide;
				}
				break;
			case DrawingToolController_t.FeatureType_t.eRoute:
				bool vAuto = GetApplicationFeatures().DisplayAutoRouteTool();
				switch (aAction)
				{
					case DrawingToolController_t.ActionType_t.eCreate: return vAuto ? ToolType_t.eAutoRouteCreate : ToolType_t.eMarineRouteCreate;
					case DrawingToolController_t.ActionType_t.eInsert: return vAuto ? ToolType_t.eAutoRouteInsert : ToolType_t.eMarineRouteInsert;
					case DrawingToolController_t.ActionType_t.eMovePoint: return vAuto ? ToolType_t.eNone : ToolType_t.eMarineRouteMovePoint;
					case DrawingToolController_t.ActionType_t.eErase: return vAuto ? ToolType_t.eAutoRouteErase : ToolType_t.eMarineRouteErase;
					case DrawingToolController_t.ActionType_t.eDivide: return vAuto ? ToolType_t.eAutoRouteDivide : ToolType_t.eMarineRouteDivide;
				}
				break;
			case DrawingToolController_t.FeatureType_t.eBirdsEyeImagery:
				return aAction == DrawingToolController_t.ActionType_t.eCreate ? ToolType_t.eBirdsEyeImageryCreate : ToolType_t.eNone;
		}
		return ToolType_t.eNone;
	}

	/// <summary>Whether the feature has a tool for the action.</summary>
	internal static bool HasToolForAction(DrawingToolController_t.FeatureType_t aFeature, DrawingToolController_t.ActionType_t aAction)
	{
		return GetToolForAction(aFeature, aAction) != ToolType_t.eNone;
	}

	/// <summary>Printing needs a printer installed.</summary>
	internal static bool ValidatePrerequisites(ref string aMessage, ref string aCaption)
	{
		if (PrinterSettings.InstalledPrinters.Count > 0)
		{
			return true;
		}
		aMessage = "No printer is installed.";
		aCaption = "Print";
		return false;
	}

	/// <summary>The default printer's settings must be usable.</summary>
	internal static bool ValidateConfiguration(ref string aMessage, ref string aCaption)
	{
		if (new PrinterSettings().IsValid)
		{
			return true;
		}
		aMessage = "The default printer cannot be used.";
		aCaption = "Print";
		return false;
	}
}
