using System.Windows.Forms;

namespace bc
{
	public static class ControlBehaviors_t
	{
		public static void PreventDingOnEnterKeyDownBehavior(object aSender, KeyEventArgs aArgs)
		{
			// We don't care about any key except RETURN, which we want to suppress. 
			if (aArgs.KeyCode == Keys.Return)
			{
				// Suppress this key event, so the text box will not sound the \a sound character. 
				// This situation occurs only when the user presses RETURN on a text box
				// that is *not* the only user-editable text box in the form. 
				aArgs.SuppressKeyPress = true;
			}
		}//PreventDingOnEnterKeyDownBehavior

		public static void PreventDingOnEnterAndEscapeBehavior(object aSender, KeyEventArgs aArgs)
		{
			// We don't care about any key except RETURN or ESCAPE, both of which we want to suppress.
			if (aArgs.KeyCode == Keys.Return || aArgs.KeyCode == Keys.Escape)
			{
				// Suppress this key event, so the text box will not sound the \a sound character. 
				// This situation occurs only when the user presses RETURN/ESCAPE on a text box
				// that is *not* the only user-editable text box in the form. 
				aArgs.SuppressKeyPress = true;
			}
		}//PreventDingOnEnterAndEscapeBehavior
	}
}
