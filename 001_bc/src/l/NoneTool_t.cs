/*
 * A tool that attaches no handlers to a panel and only sets the standard arrow cursor, so it
 * reacts to no panel input of its own.
 */
using System.Runtime.ExceptionServices;

namespace l
{
	internal class NoneTool_t: bc.Tool_t
	{

		
		protected override void RegisterHandlers (System.Windows.Forms.Panel aControl)
		{
		}

		
		protected override void UnregisterHandlers (System.Windows.Forms.Panel aControl)
		{
		}

		
		protected override void SetCursor (System.Windows.Forms.Panel aControl)
		{
			aControl.Cursor = System.Windows.Forms.Cursors.Arrow;
		}
	}
}
