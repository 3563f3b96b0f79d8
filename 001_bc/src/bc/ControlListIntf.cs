/*
 * Declares a list-item contract in which items link to parents and children and carry selectable,
 * selected, cut and top-level flags. Each item also exposes one SelectedItem of the same interface
 * type. Messages travel as Notify and Broadcast pairs, each an event plus an On method that takes
 * ControlListEventArgs. Selection can be set either by item or by tag.
 */
using System;
using System.Collections.Generic;

namespace bc
{
	internal interface ControlListIntf
	{
		#region Properties

		bool IsSelectable
		{
			get;
			set;
		}

		bool IsSelected
		{
			get;
			set;
		}

		bool IsCut
		{
			get;
			set;
		}

		bool IsTopLevel
		{
			get;
			set;
		}

		ControlListIntf SelectedItem
		{
			get;
			set;
		}
		#endregion

		#region Events
		event NotifyHandler Notified;

		event BroadcastHandler Broadcasted;

		event SelectionHandler SelectionChanged;

		event EventHandler ChildItemDoubleClicked;
		#endregion

		#region Methods
		void AddListItem(ControlListIntf theItem);

		void RemoveListItem(ControlListIntf theItem);

		void ClearAllChildren();

		void ClearSelectableChildren();

		/// <summary>
		/// Fills a caller-supplied list rather than returning a new one, so results from several
		/// items can be gathered into the same list.
		/// </summary>
		void GetAllSelectable(List<ControlListIntf> aOutputList);

		void InvalidateControl();

		void OnNotify(object sender, ControlListEventArgs e);

		void OnBroadcast(object sender, ControlListEventArgs e);

		void AddParent(ControlListIntf aParent);

		void AddChild(ControlListIntf aChild);

		void RemoveParent(ControlListIntf aParent);

		void RemoveChild(ControlListIntf aChild);

		void Select(ControlListIntf aItem);

		void SelectByTag(object aTag);
		#endregion
	}
}
