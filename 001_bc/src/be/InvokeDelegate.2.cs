namespace be
{
    /// <summary>
    /// Parameterless delegate for Control.Invoke onto the UI thread.
    /// </summary>
    unsafe delegate void InvokeDelegate();
}
