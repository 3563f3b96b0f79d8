namespace bc
{
    /// \brief Tool controls that expand over the view should include this interface
    interface ExpandableIntf_t
    {
        /// <summary>
        /// Expand and Contract are meant to be called as a pair.
        /// </summary>
        void Expand( );
        void Contract( );
    }
}
