using System.ComponentModel;

using bq;

namespace bc
{
  internal unsafe partial class InitializePhotoDataModule_t : InitializerBase_t.Module_t
  {
    /// <summary>
    /// Loads the stored photo data; there is nothing for Fix to repair.
    /// </summary>
    public override void Run(BackgroundWorker aWorker)
    {
      Module1.LoadPhotoData(Module1.TheApplicationController());
      SetAllOk();
    }

    /// <summary>
    /// Does no work. The initializer still reports this module's fix descriptor before calling it.
    /// </summary>
    public override void Fix(BackgroundWorker aWorker)
    {
    }
  }
}
