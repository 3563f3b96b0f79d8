namespace cx {

  /// <summary>
  /// Takes no arguments and returns nothing.
  /// </summary>
  internal delegate void FinishedReceiving_t();

}
