using System;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// Listview for drag/drop between views
	/// </summary>
	internal class SelectionListView_t : System.Windows.Forms.ListView
	{
		/// <summary>
		/// Class ctor
		/// </summary>
		public SelectionListView_t() : base()
		{
		}

		private void ReleaseManagedResources()
		{
		}

		/// <summary>
		/// Returns true if the select index range is valid
		/// </summary>
		/// <param name="aFirstSelected">First selected index.</param>
		/// <param name="aLastSelected">Last selected index.</param>
		/// <returns>True if the select index range is valid.</returns>
		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		protected virtual bool InputIsValid(int aFirstSelected, int aLastSelected)
		{
			// Both bounds are checked separately with no order between them, so a first index
			// greater than the last still passes; an empty list fails every range.
			return (aFirstSelected >= 0) && (aLastSelected >= 0) && (aFirstSelected < Items.Count) && (aLastSelected < Items.Count);
		}

		/// <summary>
		/// Selects the rows from aFirstSelected to aLastSelected (either order), and only those;
		/// a range that InputIsValid rejects changes nothing.
		/// </summary>
		public virtual void SetSelection(int aFirstSelected, int aLastSelected)
		{
			if (InputIsValid(aFirstSelected, aLastSelected))
			{
				SelectedItems.Clear();
				for (int i = Math.Min(aFirstSelected, aLastSelected); i <= Math.Max(aFirstSelected, aLastSelected); i++)
				{
					Items[i].Selected = true;
				}
				EnsureVisible(aFirstSelected);
			}
		}

		/// <summary>
		/// Cleans up any resources being used.
		/// </summary>
		[System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions()]
		protected override void Dispose([System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)] bool aDisposing)
		{
			// Only the disposing path releases managed resources; the finalizer path goes straight
			// to the base class.
			if (aDisposing)
			{
				// The finally makes sure the base ListView releases its window handle even if
				// releasing managed resources throws.
				try
				{
					ReleaseManagedResources();
				}
				finally
				{
					base.Dispose(aDisposing);
				}
			}
			else
			{
				base.Dispose(aDisposing);
			}
		}
	}
}
