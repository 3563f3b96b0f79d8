/*
 * Declares two parameterless void delegate types for the current and next step.
 */
using glo;
using bc;
using System.Windows.Forms;

namespace br
{
	internal delegate void ProcessCurrentJnxDelegate_t();
	internal delegate void ProcessNextJnxDelegate_t();
}
