/*
 * Concrete error text provider that adds nothing to ErrorTextProviderIntf_t beyond a public
 * constructor.
 */
namespace bs {
    using AppLifeCycle;

    internal class ErrorTextProvider_t : ErrorTextProviderIntf_t {
        public ErrorTextProvider_t() {
        }
    }
}
