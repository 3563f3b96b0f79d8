namespace bc
{
    /// <summary>
    /// Parameterless event raised by the trail search.
    /// </summary>
    unsafe delegate void TrailFindEvent_t( );
}
