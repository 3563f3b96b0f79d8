using System;

namespace cg
{
    /// <summary>
    /// Delegate for InvokeScript_t.
    /// </summary>
    /// <param name="aFunctionName">name of the function to be invoked in the global application scope</param>
    /// <param name="aParameters">a non-null array of the parameters to be applied (could be an empty array)</param>
    internal delegate void InvokeScript_t(string aFunctionName, Object[] aParameters);
}
