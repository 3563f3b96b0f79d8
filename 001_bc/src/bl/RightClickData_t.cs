/*
 * Groups the panel, mouse event and tool domain of one right-click into public fields.
 */
namespace bl
{
    class RightClickData_t
    {
        public System.Windows.Forms.Panel mControl;
        public System.Windows.Forms.MouseEventArgs mMouseEvent;
        public bc.ToolDomain_t mToolDomain;
    }
}
