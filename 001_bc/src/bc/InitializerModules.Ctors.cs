namespace bc
{
	// The start-up checks name their area and what they are doing, in the form the activity
	// profile check uses ("Checking - <area>"): the initializer form shows the run descriptor
	// while a check runs and lists the area names of the checks that need a repair.

	internal partial class InitializeGFIDatabaseModule_t
	{
		public InitializeGFIDatabaseModule_t()
		{
			SetDescriptors("Database", "Checking - Database", "Repairing - Database");
		}
	}

	internal partial class InitializeKmlDataModule_t
	{
		public InitializeKmlDataModule_t()
		{
			SetDescriptors("KML overlays", "Checking - KML overlays", string.Empty);
		}
	}

	internal partial class InitializePhotoDataModule_t
	{
		public InitializePhotoDataModule_t()
		{
			SetDescriptors("Photos", "Checking - Photos", string.Empty);
		}
	}
}
