/*
 * Declares a callback that receives an error message string.
 */
namespace bc
{
	internal delegate void ErrorOccurred_t(string aErrorMessage);
}
