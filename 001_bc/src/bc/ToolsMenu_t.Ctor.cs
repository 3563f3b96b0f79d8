namespace bc
{
	partial class ToolsMenu_t
	{
		/// <summary>
		/// The tools menu's items, as designed; Initialize hands it the drawing tool controller.
		/// </summary>
		public ToolsMenu_t()
		{
			InitializeComponent();
		}
	}
}
