using System;
using System.Windows.Forms;
using AppLifeCycle;

namespace bk
{
   /// <summary>
   /// The main program's text for each error log entry: which product and version wrote it, on
   /// which system and runtime.
   /// </summary>
   class ErrorTextProvider_t : ErrorTextProviderIntf_t
   {
      public string GetErrorText()
      {
         return String.Format("{0} {1}, {2}, CLR {3}", Application.ProductName, Application.ProductVersion, Environment.OSVersion, Environment.Version);
      }
   }
}
