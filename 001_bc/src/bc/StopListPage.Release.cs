namespace bc
{
    internal partial class StopListPage
    {
        /// <summary>
        /// The page holds nothing of its own beyond the line formatter, which Dispose releases.
        /// </summary>
        private void ReleaseResources()
        {
        }
    }

    internal partial class PrintTrack_t
    {
        /// <summary>
        /// The track's lines are let go; the font goes in Dispose.
        /// </summary>
        private void ReleaseResources()
        {
            mListOfDirections?.Clear();
        }
    }
}
