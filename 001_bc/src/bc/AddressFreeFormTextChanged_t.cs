/*
 * Declares a callback that receives the changed free-form text as a string.
 */
namespace bc
{
	internal delegate void AddressFreeFormTextChanged_t(string aText);
}
