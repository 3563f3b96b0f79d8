/*
 * Declares a void delegate that takes a function name and its argument array.
 */
namespace j;

internal delegate void InvokeScript_t(string aFunctionName, object[] aParameters);
