/*
 * Parameterless void callback type declared in namespace bh.
 */
namespace bh {

  internal delegate void Delegate_t();

}
