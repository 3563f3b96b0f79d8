/*
 * Bundles a panel, a mouse event and a tool domain into one holder with public fields and no logic
 * of its own.
 */
using System.Drawing.Text;
using System.Windows.Forms;
using GalaSoft.MvvmLight.Messaging;
using BCCommonNS;
using BCCommonUINS;
using cse.ext;
using cse.gis;
using cse.gis.map;
using BCCloudTrackServiceUINS;
using BCMapNS;
using BaseCampUIResources;

namespace BaseCamp
{
    internal class RightClickData_t
    {
        public Panel mControl;
        public MouseEventArgs mMouseEvent;
        public ToolDomain_t mToolDomain;
    }
}
