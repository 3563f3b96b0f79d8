namespace geo
{
	/// <summary>
	/// A position grid, by the engine's grid number (the numbers GetGridTypes lists and the
	/// options keep as LocalGridId).
	/// </summary>
	internal enum Grids_t
	{
	}
}
