/*
 * Declares a view interface that is filled with avoidance names and reports its selection back as
 * names. It raises plain EventHandler requests for create, pan, zoom, delete, show-on-map and
 * close, plus a rename event that carries label-edit arguments.
 */
using System;
using System.Collections.Generic;

namespace bc
{
	internal interface AreaAvoidancesViewIntf_t
	{
		// life cycle management events
		void Show();
		void CloseDialog();

		// menu bar events
		void SelectTool(ToolType_t aTool);

		// form methods
		void FillAvoidanceList(List<string> aAvoidanceList);
		/// <summary>
		/// Returns the selected entries as strings, the same type that FillAvoidanceList accepts.
		/// </summary>
		List<string> SelectedAvoidances();

		// form events
		event EventHandler CreateRequested;
		event EventHandler PanRequested;
		event EventHandler ZoomRequested;
		event EventHandler DeleteRequested;
		event EventHandler ShowOnMapRequested;
		event EventHandler CloseRequested;

		event AreaAvoidancesNameChangeHandler_t AfterNameChange;
	}
}
