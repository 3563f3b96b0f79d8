using geo;

using System.Windows.Forms;
using bc;

namespace bc
{
  class FeatureDrawTool_t : FeatureInsertTool_t
  {
    #region Construction, Destruction

    public FeatureDrawTool_t(FeatureDrawIntf_t aFeatureDraw)
      :base(aFeatureDraw)
    {
    }

    #endregion

    /// <summary>
    /// Starts drawing at the clicked position, as a click of the selected tool would (the map
    /// menu's start route).
    /// </summary>
    public void StartDraw(Panel aControl, MouseEventArgs aArgs)
    {
      BeginTrackFromExternalTool(aControl, aArgs);
    }

    /// <summary>
    /// Only the cursor differs; all insert behaviour comes from FeatureInsertTool_t.
    /// </summary>
    protected override void SetCursor(Panel aControl)
    {
      aControl.Cursor = Module1.GetCursorFactory().FeatureDrawTool();
    }
  }
}
