/*
 * Callback type carrying one error string and returning nothing.
 */
namespace db {

  internal delegate void ProductChangeErrorDelegate_t(string aErrorString);

}
