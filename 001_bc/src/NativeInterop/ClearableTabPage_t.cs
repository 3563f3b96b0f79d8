using System.ComponentModel;
using System.Windows.Forms;

namespace NativeInterop
{
	/// <summary>
	/// Tab page that the page manager clears when it takes the page out of its tab control for
	/// good; pages that hold bindings or registrations drop them in ClearControl.
	/// </summary>
	internal class ClearableTabPage_t : TabPage
	{
		public virtual void ClearControl()
		{
		}

		/// <summary>
		/// Mono keeps a binding cleared or removed from its control hooked to the control's
		/// Validating and change events, where it goes on writing the control's value into the item
		/// the page showed before: the bindings of every control on a page write nothing more once
		/// they leave it.
		/// </summary>
		protected override void OnControlAdded(ControlEventArgs e)
		{
			StopBindingsOnRemoval(e.Control);
			base.OnControlAdded(e);
		}

		private static void StopBindingsOnRemoval(Control aControl)
		{
			aControl.DataBindings.CollectionChanging -= HandleBindingsChanging;
			aControl.DataBindings.CollectionChanging += HandleBindingsChanging;
			foreach (Control vChild in aControl.Controls)
				StopBindingsOnRemoval(vChild);
		}

		private static void HandleBindingsChanging(object aSender, CollectionChangeEventArgs e)
		{
			foreach (Binding vBinding in (BindingsCollection)aSender)
				if (e.Action == CollectionChangeAction.Refresh || (e.Action == CollectionChangeAction.Remove && e.Element == vBinding))
					vBinding.DataSourceUpdateMode = DataSourceUpdateMode.Never;
		}
	}
}
