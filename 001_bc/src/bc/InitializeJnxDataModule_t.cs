using System.ComponentModel;

namespace bc
{
	/// <summary>
	/// The start's JNX check, beside the KML and photo ones: loads the stored JNX (BirdsEye)
	/// overlays; there is nothing for Fix to repair.
	/// </summary>
	internal unsafe class InitializeJnxDataModule_t : InitializerBase_t.Module_t
	{
		public InitializeJnxDataModule_t()
		{
			SetDescriptors("JNX overlays", "Checking - JNX overlays", string.Empty);
		}

		public override void Run(BackgroundWorker aWorker)
		{
			Module1.LoadJnxData(Module1.TheApplicationController());
			SetAllOk();
		}

		public override void Fix(BackgroundWorker aWorker)
		{
		}
	}
}
