/*
 * Two transfer formats. eAdm is 0 and is therefore the default.
 */
namespace bc
{
    enum RemovableMediaTransferMode_t
    {
        eAdm,
        eGpx
    }
}
