using System.Drawing;
using System.Windows.Forms;

namespace bc
{
	internal unsafe partial class AnnotatedRubberBand_t
	{
		/// <summary>
		/// The band starts at the position and is drawn, with its length and bearing, on the
		/// control's tool layer in the highlight colour; it is active and follows the mouse until
		/// told otherwise.
		/// </summary>
		public AnnotatedRubberBand_t(Control aControl, MapDisplay.NearestSearchIntf_t* aNearestSearch, MapDisplay.GeoProjectorIntf_t* aProjector, MapDisplay.ToolDisplayLayer_t* aLayer, geo.Position_t* aStartPos, int aLineWidth)
		{
			mControl = aControl;
			mProjector = (map.ProjectorIntf_t*)aProjector;
			mLayer = (map.ToolDisplayLayer_t*)aLayer;
			mPen = new Pen(SystemColors.Highlight, aLineWidth);
			mRubberBandImpl = Module1.CreateRubberBandImpl(aNearestSearch, aProjector, aStartPos);
			mAnnotatedRubberBandImpl = Module1.CreateAnnotatedRubberBandImpl(mRubberBandImpl, mLayer, aLineWidth);
			mTrackMouseMovement = true;
			Active(true);
			Invalidate();
		}
	}
}
