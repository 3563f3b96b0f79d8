/*
 * Declares a delegate that takes one error string describing a product change.
 */
namespace ck
{
    unsafe delegate void ProductChangeErrorDelegate_t( string aErrorString );
}
