/*
 * Declares a delegate that takes a function name and an object array of arguments.
 */
namespace ay
{
    unsafe delegate void InvokeScript_t( string aFunctionName, object[] aParameters );
}
