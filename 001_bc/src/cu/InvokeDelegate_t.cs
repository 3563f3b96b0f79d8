namespace cu {

  /// <summary>
  /// A parameterless delegate to invoke.
  /// </summary>
  internal delegate void InvokeDelegate();

}
