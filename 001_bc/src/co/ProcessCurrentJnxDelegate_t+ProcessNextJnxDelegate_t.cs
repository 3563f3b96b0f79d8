/*
 * Two parameterless void delegate types declared together in namespace co.
 */
namespace co {

  internal delegate void ProcessCurrentJnxDelegate_t(); 
  internal delegate void ProcessNextJnxDelegate_t();

}
