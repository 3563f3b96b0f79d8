/*
 * Declares an unsafe callback that receives a pointer to an int id.
 */
namespace bc
{
	internal unsafe delegate void ActivityProfileHideAreaAvoidances_t(int* aId);
	
}
