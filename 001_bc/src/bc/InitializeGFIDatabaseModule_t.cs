using System.ComponentModel;


namespace bc
{
  internal unsafe partial class InitializeGFIDatabaseModule_t : InitializerBase_t.Module_t
  {
    /// <summary>
    /// A database that fails the check is a fixable problem: Fix repairs it.
    /// </summary>
    public override void Run(BackgroundWorker aWorker)
    {
      if (Module1.CheckGfiDatabase(Module1.TheApplicationController()))
      {
        SetAllOk();
      }
      else
      {
        SetFixableError(RunDescriptor);
      }
    }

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
