using System.Collections.Generic;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
  partial class FeatureInsertTool_t
  {
    /// <summary>
    /// The tool works through aFeatureInsert; it starts with no panels, no positions and no
    /// overlays, and marks each inserted point with the insert marker.
    /// </summary>
    public unsafe FeatureInsertTool_t(FeatureInsertIntf_t aFeatureInsert)
    {
      mFeatureInsert = aFeatureInsert;
      mPopupLists = new Dictionary<Panel, PopupList_t>();
      mRubberBands = new Dictionary<Panel, RubberBandIntf_t>();
      mTooltips = new Dictionary<Panel, MapTooltipIntf_t>();
      mStartPosition = new NativePointerHolder(null);
      mEndPosition = new NativePointerHolder(null);
      mOverlays = new List<WorldOverlayIntf_t>();
      mMarker = new MarkerStyle(Module1.CreateInsertMarker());
      mHoverTimer = new HoverTimer_t(8);
    }
  }

  partial class FeatureEraseTool_t
  {
    /// <summary>
    /// The tool erases through aFeatureErase; it starts with no segment, positions or overlays.
    /// </summary>
    public FeatureEraseTool_t(FeatureEraseIntf_t aFeatureErase)
    {
      mFeatureErase = aFeatureErase;
      mEraseSegment = new NativePolyline();
      mOverlays = new List<OverlayIntf_t>();
      mRemoveMarker = new MarkerStyle();
      mLastStartPosition = new PositionHandle();
      mLastStopPosition = new PositionHandle();
    }
  }

  partial class FeatureMovePointTool_t
  {
    /// <summary>
    /// The tool moves points through aFeatureMovePoint; it starts with no position and no drag
    /// shadow.
    /// </summary>
    public FeatureMovePointTool_t(FeatureMovePointIntf_t aFeatureMovePoint)
    {
      mFeatureMovePoint = aFeatureMovePoint;
      mLastPosition = new PositionHandle();
    }
  }
}

namespace bc
{
  partial class FeatureDivideTool_t
  {
    /// <summary>
    /// The tool divides through aFeatureDivide, which learns of the tool (it clears the preview
    /// when its feature changes); it starts with no position and no preview.
    /// </summary>
    public FeatureDivideTool_t(FeatureDivideIntf_t aFeatureDivide)
    {
      mFeatureDivide = aFeatureDivide;
      mLastPosition = new PositionHandle();
      mFeatureDivide.Initialize(this);
    }
  }
}
