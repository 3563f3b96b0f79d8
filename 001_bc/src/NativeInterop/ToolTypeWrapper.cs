/*
 * Holds one ToolType_t value and converts implicitly back to it wherever that type is expected.
 */
namespace NativeInterop
{
  internal struct ToolTypeWrapper
  {
    private bc.ToolType_t mValue;

    public ToolTypeWrapper(bc.ToolType_t aValue)
    {
      mValue = aValue;
    }

    public static implicit operator bc.ToolType_t(ToolTypeWrapper aWrapper)
    {
      return aWrapper.mValue;
    }
  }
}
