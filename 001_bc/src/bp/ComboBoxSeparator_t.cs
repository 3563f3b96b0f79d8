/*
 * Combo box entry whose ToString returns a fixed line of dashes.
 */
using ClrWrapper;

namespace bp
{
	class ComboBoxSeparator_t
	{
		public ComboBoxSeparator_t()
		{
		}
		public override string ToString()
		{
			return("----------------------------------------");
		}
	}
}
