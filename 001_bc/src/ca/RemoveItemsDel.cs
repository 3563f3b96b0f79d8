/*
 * Parameterless callback type whose bool result goes back to the invoker.
 */
namespace bc {

  internal delegate bool RemoveItemsDel();

}
