/*
 * Combo box entry whose displayed text is always the same fixed line of dashes.
 */
namespace cy
{
	internal class ComboBoxSeparator_t
	{
		public ComboBoxSeparator_t()
		{
		}
		public override string ToString()
		{
            string theSeparator = "----------------------------------------";
            return theSeparator;
		}
	}
}
