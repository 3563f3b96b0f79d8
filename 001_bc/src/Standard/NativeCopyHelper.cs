/*
 * A struct with native C++ class layout whose only member is a static AssignFrom taking two struct
 * pointers.
 */
namespace Standard
{

  [System.Runtime.CompilerServices.NativeCppClass]
  internal struct NativeCopyHelper 
  {
    [System.Runtime.CompilerServices.SpecialName]
    public static unsafe void AssignFrom(NativeCopyHelper* A_0, NativeCopyHelper* A_1)
    {
    }
  }

}
