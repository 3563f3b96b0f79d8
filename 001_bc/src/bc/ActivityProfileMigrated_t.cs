/*
 * Declares an unsafe callback that receives pointers to the source id and the target int id.
 */
namespace bc
{
	internal unsafe delegate void ActivityProfileMigrated_t(int* aFromId, int* aToId);
}
