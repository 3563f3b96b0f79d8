using System.Windows.Forms;

namespace NativeInterop
{
	/// <summary>
	/// A list's column headers kept under their own registry key: each column is a subkey named by
	/// its index (the tag's text) that holds its width, display order and hidden state.
	/// </summary>
	internal partial class PersistentColumnHeader_t
	{
		private const int cAutoWidth = -2;

		/// <summary>aAccess is the access the header's key is opened with.</summary>
		public unsafe PersistentColumnHeader_t(win.RegKey_t* aSuperKey, string aName, uint aAccess)
		{
			mKey = new RegistryKeyHandle(Module1.CreateRegistryKey(aSuperKey, aName, aAccess));
		}

		/// <summary>aLabelId names the label in the program's string table.</summary>
		protected unsafe void AddColumn(uint aIndex, uint aLabelId)
		{
			AddColumn(aIndex, Module1.LoadResourceString(aLabelId), HorizontalAlignment.Left);
		}

		protected void AddColumn(uint aIndex, string aLabel, HorizontalAlignment aTextAlign)
		{
			var header = new ColumnHeader();
			header.Text = aLabel;
			header.TextAlign = aTextAlign;
			header.Tag = new ColumnHeaderTag((int)aIndex, false);
			Add(header);
		}

		private static ColumnHeaderTag TagOf(ColumnHeader aHeader)
		{
			return (ColumnHeaderTag)aHeader.Tag;
		}

		/// <summary>Puts the columns on the list with the widths, order and hidden states saved.</summary>
		public unsafe void Restore(ListView aListCtrl)
		{
			win.RegKey_t* vKey = mKey.Get();
			foreach (ColumnHeader header in this)
			{
				ColumnHeaderTag tag = TagOf(header);
				tag.IsHidden = Module1.ReadRegistryInt(vKey, tag.ToString(), "Hidden", 0) != 0;
				header.Width = tag.IsHidden ? 0 : Module1.ReadRegistryInt(vKey, tag.ToString(), "Width", header.Width);
			}
			AddAllColumns(aListCtrl);
			foreach (ColumnHeader header in this)
			{
				ColumnHeaderTag tag = TagOf(header);
				int vOrder = Module1.ReadRegistryInt(vKey, tag.ToString(), "Order", header.DisplayIndex);
				if (vOrder >= 0 && vOrder < Count)
				{
					header.DisplayIndex = vOrder;
				}
			}
		}

		/// <summary>Keeps the list's column widths, order and hidden states.</summary>
		public unsafe void Save(ListView aListCtrl)
		{
			win.RegKey_t* vKey = mKey.Get();
			foreach (ColumnHeader header in aListCtrl.Columns)
			{
				ColumnHeaderTag tag = header.Tag as ColumnHeaderTag;
				if (tag == null)
				{
					continue;
				}
				if (!tag.IsHidden)
				{
					Module1.WriteRegistryInt(vKey, tag.ToString(), "Width", header.Width);
				}
				Module1.WriteRegistryInt(vKey, tag.ToString(), "Order", header.DisplayIndex);
				Module1.WriteRegistryInt(vKey, tag.ToString(), "Hidden", tag.IsHidden ? 1 : 0);
			}
		}

		/// <summary>A hidden column has width 0; shown again it fits its header text.</summary>
		protected void ShowColumn(int aColumnIndex)
		{
			ColumnHeader header = this[aColumnIndex];
			ColumnHeaderTag tag = TagOf(header);
			if (tag.IsHidden || header.Width == 0)
			{
				tag.IsHidden = false;
				header.Width = cAutoWidth;
			}
		}

		protected void HideColumn(int aColumnIndex)
		{
			ColumnHeader header = this[aColumnIndex];
			TagOf(header).IsHidden = true;
			header.Width = 0;
		}

		protected unsafe void RemoveSubkeys()
		{
			foreach (ColumnHeader header in this)
			{
				ColumnHeaderTag tag = TagOf(header);
				tag.IsHidden = false;
				header.Width = cAutoWidth;
			}
			Module1.RemoveRegistrySubkeys(mKey.Get());
		}
	}

	internal partial class RegistryKeyHandle
	{
		public unsafe win.RegKey_t* Get()
		{
			return mPtr;
		}
	}
}
