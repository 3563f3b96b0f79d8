/*
 * A contract for an object that can report its error as text.
 */
namespace AppLifeCycle {
    public interface ErrorTextProviderIntf_t {

        string GetErrorText();
    }
}
