/*
 * Callback type taking a function name and an object array of parameters.
 */
namespace i {

  internal delegate void InvokeScript_t(string aFunctionName, object[] aParameters);

}
