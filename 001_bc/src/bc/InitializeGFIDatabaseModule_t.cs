using System.ComponentModel;


namespace bc
{
  internal partial class InitializeGFIDatabaseModule_t : InitializerBase_t.Module_t
  {
    /// <summary>
    /// The worker is ignored, so this repair reports no progress and cannot be cancelled while it
    /// runs.
    /// </summary>
    public override void Fix(BackgroundWorker aWorker)
    {
      Module1.FixGfiDatabase(Module1.TheApplicationController());
    }
  }
}
