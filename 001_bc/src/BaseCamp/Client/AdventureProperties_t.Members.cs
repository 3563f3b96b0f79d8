namespace BaseCamp.Client
{
	internal partial class AdventureProperties_t
	{
		/// <summary>The designer's components go with the balloon.</summary>
		private void ReleaseResources()
		{
			if (components != null)
			{
				components.Dispose();
			}
		}
	}
}
