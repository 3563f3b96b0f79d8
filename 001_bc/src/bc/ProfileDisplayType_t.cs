/*
 * Three profile quantities. eDepth is 0, so it is the default.
 */
namespace bc
{
    enum ProfileDisplayType_t
    {
        eDepth,
        eElevation,
        eSpeed,
    }
}
