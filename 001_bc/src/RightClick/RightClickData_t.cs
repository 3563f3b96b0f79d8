/*
 * Bundles a right click's panel, mouse event and tool domain in public fields; the constructor
 * sets none of them.
 */
namespace RightClick
{
    class RightClickData_t
    {
        public System.Windows.Forms.Panel mControl;
        public System.Windows.Forms.MouseEventArgs mMouseEvent;
        public bc.ToolDomain_t mToolDomain;
        public RightClickData_t()
        {
        }
    }
}
