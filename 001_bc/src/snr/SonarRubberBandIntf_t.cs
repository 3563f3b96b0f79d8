namespace snr
{
	/// <summary>
	/// The rubber band a tool overlay draws from a sonar point (ToolOverlayIntf_t.CreateSonarRubberBand);
	/// no caller uses a member of it.
	/// </summary>
	internal interface SonarRubberBandIntf_t
	{
	}
}
