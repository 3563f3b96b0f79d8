/*
 * Parameterless callback for resetting application options.
 */
namespace bc
{
    delegate void ResetApplicationOptions_t();
}
