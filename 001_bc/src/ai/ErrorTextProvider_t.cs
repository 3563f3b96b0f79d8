using System.Windows.Forms;
using AppLifeCycle;

namespace bk
{
   /// <summary>
   /// Declares no members of its own; everything comes from ErrorTextProviderIntf_t.
   /// </summary>
   class ErrorTextProvider_t : ErrorTextProviderIntf_t
   {
   }
}
