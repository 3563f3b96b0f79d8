namespace Database
{
	/// <summary>
	/// Named colour of a user data item as the database stores it. Zero stands for no colour
	/// (the colour combo box reports it when nothing is selected); magenta is drawn transparent.
	/// </summary>
	internal enum Color_t
	{
		kColor_Magenta = 1
	}
}
