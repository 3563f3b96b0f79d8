/*
 * Declares an unsafe callback that receives a pointer to an int id, with the same shape as the
 * hide callback.
 */
namespace bc
{
	internal unsafe delegate void ActivityProfileShowAreaAvoidances_t(int* aId);
}
