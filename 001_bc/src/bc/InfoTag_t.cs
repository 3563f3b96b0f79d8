/*
 * Keeps its own name and, of all the permission properties it overrides, answers true only to
 * CanRemove. The group can therefore be removed, but not copied, cut, deleted, renamed, duplicated
 * or given children, and no data operation on it is allowed.
 */
namespace bc
{
	internal class InfoTag_t : DisplayGroup_t
	{
		/// <summary>
		/// Read by the Name override; declared new so it stands apart from any inherited member of
		/// the same name.
		/// </summary>
		private new string mName;

		/// <summary>
		/// The name is stored first; if SetParent throws, base.Dispose(true) runs before the
		/// exception leaves the constructor.
		/// </summary>
		public InfoTag_t(DisplayGroup_t aParent, string aName)
		{
			mName = aName;
			bool success = false;
			try
			{
				SetParent(aParent);
				success = true;
			}
			finally
			{
				if (!success)
				{
					base.Dispose(true);
				}
			}
		}

		/// <summary>
		/// Returns the constructor's name unchanged, null included.
		/// </summary>
		public override string Name => mName;

		/// <summary>
		/// Copy is refused; the permission overrides below return constants that do not depend on
		/// any state.
		/// </summary>
		public override bool CanCopy
		{
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		public override bool CanCut
		{
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		public override bool CanDelete
		{
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		/// <summary>
		/// The one permission that returns true.
		/// </summary>
		public override bool CanRemove
		{
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return true;
			}
		}

		public override bool CanRename
		{
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		public override bool CanDuplicate
		{
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		public override bool CanCreateChild
		{
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		public override bool CanSendDataTo
		{
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		public override bool CanCreateData
		{
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		public override bool CanDeleteData
		{
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		public override bool CanExportData
		{
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		public override bool CanImportData
		{
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		public override bool CanRemoveData
		{
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		public override bool CanEditData
		{
			[return: global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)]
			get
			{
				return false;
			}
		}

		private void DisposeManagedState()
		{
		}

		[global::System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
		protected override void Dispose([global::System.Runtime.InteropServices.MarshalAs(global::System.Runtime.InteropServices.UnmanagedType.U1)] bool A_0)
		{
			// A false call skips DisposeManagedState and passes false straight to the base.
			if (!A_0)
			{
				base.Dispose(false);
				return;
			}
			try
			{
				DisposeManagedState();
			}
			finally
			{
				// Placed in finally so the base is disposed even if the managed cleanup throws.
				base.Dispose(true);
			}
		}
	}
}
