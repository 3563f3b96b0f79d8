/*
 * Imports a batch of file paths into one chosen display group.
 */
namespace bc
{
    interface ImportControllerIntf_t
    {
        void ImportFiles( string[] aFiles, DisplayGroup_t aTarget );
    }
}
