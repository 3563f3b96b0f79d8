/*
 * Declares a void callback type that takes a function name and an object array of parameters.
 */
using System.Windows.Forms;

namespace br
{
    delegate void InvokeScript_t(string aFunctionName, object[] aParameters);
}
