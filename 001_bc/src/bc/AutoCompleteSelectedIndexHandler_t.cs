/*
 * Declares a callback that receives the selected index as a signed int.
 */
namespace bc
{
	#region Public Events
	internal delegate void AutoCompleteSelectedIndexHandler_t(int aIndex);
	#endregion
}
