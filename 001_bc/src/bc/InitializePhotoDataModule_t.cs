using System.ComponentModel;

using bq;

namespace bc
{
  internal partial class InitializePhotoDataModule_t : InitializerBase_t.Module_t
  {
    /// <summary>
    /// Does no work. The initializer still reports this module's fix descriptor before calling it.
    /// </summary>
    public override void Fix(BackgroundWorker aWorker)
    {
    }
  }
}
