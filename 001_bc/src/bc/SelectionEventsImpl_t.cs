namespace bc
{
	/// <summary>
	/// The selection's events as the native selection holds them (a GC handle 116 bytes into
	/// SelectionImpl_t): the native side calls On*, which raise the event of the same name to the
	/// subscribers, synchronously on the caller's thread, as DatabaseEventsImpl_t does.
	/// </summary>
	internal class SelectionEventsImpl_t : SelectionEvents_t
	{
		public event SelectionEventHandler_t SelectionChanged;
		public event SelectionEventHandler_t BeforeSelectionChanged;
		public event SelectedDisplayGroupChangedHandler_t DisplayGroupSelectionChanged;

		public void OnSelectionChanged()
		{
			SelectionEventHandler_t vHandler = SelectionChanged;
			if (vHandler != null)
			{
				vHandler();
			}
		}

		public void OnDisplayGroupSelectionChanged(DisplayGroup_t aNewSelectedGroup)
		{
			SelectedDisplayGroupChangedHandler_t vHandler = DisplayGroupSelectionChanged;
			if (vHandler != null)
			{
				vHandler(aNewSelectedGroup);
			}
		}

		public void OnBeforeSelectionChanged()
		{
			SelectionEventHandler_t vHandler = BeforeSelectionChanged;
			if (vHandler != null)
			{
				vHandler();
			}
		}
	}
}
