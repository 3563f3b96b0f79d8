/*
 * A combo box entry that displays as a dashed divider line.
 */
namespace bc
{
	internal class ComboBoxSeparator_t
	{
		public ComboBoxSeparator_t()
		{
		}

		public override string ToString()
		{
			return "----------------------------------------";
		}
	}
}
