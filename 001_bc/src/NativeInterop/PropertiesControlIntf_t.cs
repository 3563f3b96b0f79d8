/*
 * Public contract whose only member hides the properties display.
 */
namespace NativeInterop
{
    public interface PropertiesControlIntf_t
    {
        void HideProperties();
    }
}
