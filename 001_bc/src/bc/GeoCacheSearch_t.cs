/*
 * A Search_t subclass that adds no state. Disposal follows the same two-phase pattern as the other
 * classes, but DisposePhase2 is empty, so all cleanup is the base class's.
 */
namespace bc
{
    internal class GeoCacheSearch_t : Search_t
    {
        public GeoCacheSearch_t()
        {
        }

        protected override void Dispose(bool a)
        {
            if (a)
            {
                try
                {
                    this.DisposePhase2();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void DisposePhase2()
        {
        }
    }
}
