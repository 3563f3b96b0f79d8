/*
 * Feature divide tool subclass holding only a TrackDivide_t field.
 */
using System.Windows.Forms;
using glo;
using gdb;
using clr;
using bc;

namespace bi
{
	class TrackFeatureDivideTool_t : FeatureDivideTool_t
	{	
	    TrackDivide_t mTrackDivide;
	}
}
