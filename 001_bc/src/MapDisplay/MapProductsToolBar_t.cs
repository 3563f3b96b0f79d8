/*
 * Builds a drop-down of installed map products on a tool strip and keeps its selection and check
 * marks in step with the map display collection's master product selection. A clicked item is sent
 * back to the collection as a product selection by its product code. Each menu item carries a
 * MapProductTag_t in its Tag, and the tag's ProductId links the menu to the native product.
 * Alongside sit thin managed wrappers over native data: structs whose copy and release go to
 * native helpers, optional time and time-span holders that own a native pointer where null means
 * unknown, and a proxy that forwards display-group updates to a native sink until it is detached.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using NativeInterop;
using App.Core;
using Standard;
using tdb;

namespace MapDisplay
{
	/// <summary>
	/// Opaque 52-byte block laid out to match a native type; copying goes through the native helper
	/// rather than a managed field copy.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 52)]
	[UnsafeValueType]
	[NativeCppClass]
	struct DisplayFeature_t
	{
		public static unsafe void CopyFrom(DisplayFeature_t* aTarget, DisplayFeature_t* aSource)
		{
			Module1.CopyDisplayFeature(aTarget, aSource);
		}
	}
}

namespace Standard
{
	/// <summary>
	/// Opaque 12-byte native vector; CopyFrom and Release hand copying and destruction to native
	/// helpers.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 12)]
	[NativeCppClass]
	struct NativeVector
	{
		public static unsafe void CopyFrom(NativeVector* aTarget, NativeVector* aSource)
		{
			Module1.CopyNativeVector(aTarget, aSource);
		}

		public static unsafe void Release(NativeVector* aVector)
		{
			Module1.DestroyNativeVector(aVector);
		}
	}
}

namespace bc
{
	/// <summary>
	/// Snapshots the product code and friendly name when it is built, so later changes to the
	/// native product are not reflected in the menu tag.
	/// </summary>
	class MapProductTag_t
	{
		private uint mId;
		private String mName;

		public unsafe MapProductTag_t(Product_t* aProduct)
		{
			mId = aProduct->ProductCode;
			// ToString later returns whatever this call gave, null included.
			mName = Module1.ToManagedStringOrNull(&aProduct->FriendlyName);
		}

		public uint ProductId
		{
			get { return mId; }
		}

		/// <summary>
		/// Returning the name makes the tag render as the product's friendly name wherever it is
		/// turned into text.
		/// </summary>
		public override String ToString()
		{
			return mName;
		}
	}

	partial class MapProductsToolBar_t : ClickThroughToolStrip_t
	{
		protected ToolStripDropDownButton_t mToolStripDropDown;

		public MapProductsToolBar_t()
		{
			// OnSizeChanged dereferences this field, so it has to exist before any layout in
			// InitializeComponent can resize the strip.
			mToolStripDropDown = new ToolStripDropDownButton_t();

			try
			{
				InitializeComponent();

				// Subscribing before the first listing means later selection or installation
				// changes refresh the menu, while the initial state is pulled once by
				// UpdateProductListing.
				Module1.GetMapDisplayCollection().SelectedMapProductChanged += new EventHandler(HandleSelectedMapProductChanged);
				Module1.GetMapDisplayCollection().InstalledProductsChanged += new EventHandler(HandleInstalledProductsChanged);

				UpdateProductListing();
			}
			catch
			{
				// On any failure the partly built strip is disposed before the exception
				// propagates, so the caller never receives a half-initialized control.
				base.Dispose(true);
				throw;
			}
		}

		protected override void OnSizeChanged(EventArgs aArgs)
		{
			base.OnSizeChanged(aArgs);

			// Keeps the button 26 pixels narrower than the strip, so a 200-pixel strip gives a
			// 174-pixel button; the height is pinned at 25.
			mToolStripDropDown.Width = Width - 26;
			mToolStripDropDown.Height = 25;
		}

		private void HandleMapProductClicked(Object aSender,
			EventArgs aArgs)
		{
			// Only menu items whose Tag is a MapProductTag_t lead to a selection; any other sender
			// or tag is ignored.
			ToolStripMenuItem toolStripMenuItem = aSender as ToolStripMenuItem;

			if (toolStripMenuItem != null)
			{
				MapProductTag_t productTag = toolStripMenuItem.Tag as MapProductTag_t;

				if (productTag != null)
				{
					Module1.GetMapDisplayCollection().SelectProduct(productTag.ProductId);
				}
			}
		}

		unsafe private void HandleSelectedMapProductChanged(Object aSender,
			EventArgs aEventArgs)
		{
			// Every item is re-evaluated: an item whose product code matches the master selection
			// is selected and checked, and all others are unchecked.
			foreach (Object toolStripItem in mToolStripDropDown.DropDownItems)
			{
				ToolStripMenuItem toolStripMenuItem = toolStripItem as ToolStripMenuItem;
				MapProductTag_t mapProductTag = toolStripMenuItem.Tag as MapProductTag_t;

				Boolean checked_ = false;

				if (mapProductTag != null)
				{
					// When the leading int of the master selection is zero, the product is not
					// looked up, so every item ends up unchecked.
					if (*(int*)Module1.GetMapDisplayCollection().MasterProductSelection() != 0)
					{
						Product_t* product = Module1.GetSelectedProduct(Module1.GetMapDisplayCollection().MasterProductSelection());

						if (mapProductTag.ProductId == product->ProductCode)
						{
							mToolStripDropDown.SelectItem(toolStripMenuItem);
							checked_ = true;
						}
					}
				}

				toolStripMenuItem.Checked = checked_;
			}
		}

		private void HandleInstalledProductsChanged(Object aSender,
			EventArgs aArgs)
		{
			UpdateProductListing();
		}

		unsafe private void UpdateProductListing()
		{
			// Rebuilds the items, then wires each item's click and selects the one matching the
			// master selection; unlike the change handler, this pass sets no check marks.
			Module1.BuildMapProductMenuItems(mToolStripDropDown);

			foreach (ToolStripDropDownItem toolStripDropDownItem in mToolStripDropDown.DropDownItems)
			{
				toolStripDropDownItem.Click += new EventHandler(HandleMapProductClicked);

				// A direct cast, so a Tag of another type throws InvalidCastException, while a
				// null Tag passes and that item is simply not matched.
				MapProductTag_t mapProductTag = (MapProductTag_t)toolStripDropDownItem.Tag;

				if (*(int*)Module1.GetMapDisplayCollection().MasterProductSelection() != 0 && mapProductTag != null)
				{
					Product_t* product = Module1.GetSelectedProduct(Module1.GetMapDisplayCollection().MasterProductSelection());

					if (mapProductTag.ProductId == product->ProductCode)
					{
						mToolStripDropDown.SelectItem(toolStripDropDownItem);
					}
				}
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Extra cleanup runs only on explicit disposal, and base disposal runs even if that
			// cleanup throws.
			try
			{
				if (disposing)
				{
					zsp();
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}
	}
}

namespace NativeInterop
{
	partial class OptionalTime : IDisposable
	{
		/// <summary>
		/// Null means the time is unknown; a non-null pointer is owned here and freed by
		/// MakeUnknown.
		/// </summary>
		unsafe private App.Core.Time_t* mValue;

		public unsafe Boolean IsKnown()
		{
			return mValue != null;
		}

		public unsafe void MakeUnknown()
		{
			Module1.delete(mValue);
			mValue = null;
		}

		protected virtual void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				MakeUnknown();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Two known times are equal when neither is before the other; otherwise the pointers are
		/// compared, so two unknowns are equal and a known time never equals an unknown one.
		/// </summary>
		unsafe public Boolean Equals(OptionalTime rhs)
		{
			if (mValue != null && rhs.mValue != null)
			{
				App.Core.Time_t* rhsValue = rhs.Value();
				App.Core.Time_t* lhsValue = Value();

				return !Module1.IsTimeBefore(lhsValue, rhsValue) && !Module1.IsTimeBefore(rhsValue, lhsValue);
			}

			return mValue == rhs.mValue;
		}

		unsafe public OptionalTime()
		{
			mValue = null;
		}

		/// <summary>
		/// Stores the value through Value(rhs) and returns this, so assignments can chain.
		/// </summary>
		unsafe public OptionalTime op_Assign(App.Core.Time_t* rhs)
		{
			Value(rhs);

			return this;
		}
	}

	partial class OptionalTimeSpan : IDisposable
	{
		unsafe private App.Core.TimeSpan_t* mValue;

		public unsafe Boolean IsKnown()
		{
			return mValue != null;
		}

		public unsafe void MakeUnknown()
		{
			Module1.delete(mValue);
			mValue = null;
		}

		protected virtual void Dispose(Boolean disposing)
		{
			if (disposing)
			{
				MakeUnknown();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Known spans compare their leading double within 0.0001, so 1.00005 and 1.0 differ by
		/// 0.00005 and count as equal; otherwise both must be unknown to be equal.
		/// </summary>
		unsafe public Boolean Equals(OptionalTimeSpan rhs)
		{
			App.Core.TimeSpan_t* lhsValue = mValue;

			if (lhsValue != null)
			{
				if (rhs.mValue != null)
				{
					App.Core.TimeSpan_t* rhsValue = rhs.Value();

					return Math.Abs(*(double*)Value() - *(double*)rhsValue) < 0.0001;
				}
			}

			return lhsValue == rhs.mValue;
		}

		unsafe public OptionalTimeSpan()
		{
			mValue = null;
		}

		unsafe public OptionalTimeSpan op_Assign(App.Core.TimeSpan_t* rhs)
		{
			Value(rhs);

			return this;
		}
	}
}

namespace bc
{
	[StructLayout(LayoutKind.Sequential, Size = 152)]
	[NativeCppClass]
	struct SelectionImpl_t
	{
		/// <summary>
		/// Managed proxy that forwards display-group updates to a native SelectionImpl_t; detach
		/// cuts the link, so later calls throw instead of reaching the native target.
		/// </summary>
		unsafe public class delegate_proxy_type
		{
			private SelectionImpl_t* m_p_native_target;

			unsafe public delegate_proxy_type
			(
				SelectionImpl_t* pNativeTarget
			)
			{
				this.m_p_native_target = pNativeTarget;
			}

			unsafe public void detach()
			{
				this.m_p_native_target = null;
			}

			unsafe public void DisplayGroupUpdated
			(
				 bc.DisplayGroup_t  arg0
			)
			{
				SelectionImpl_t* p_native_target = this.m_p_native_target;

				if (p_native_target == null)
				{
					throw new System.ArgumentNullException("Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly");
				}
				Module1.RefreshSelectedGroup(p_native_target, arg0);
			}
		}
	}
}

namespace bc
{
	class ShareWaypointOnRouteSplitDialog_t : DontShowThisMessageAgainDialog_t
	{
		public static bool ShouldDisplay()
		{
			return Module1.GetUserSettings().ApplicationOptions.ShowShareWaypointOnRouteSplitDialog;
		}

		protected override void SaveSettings()
		{
			// A checked DoNotShowAgain yields 0 and stores false, so ShouldDisplay stops reporting
			// the dialog; unchecked yields 1 and keeps it shown.
			Byte boolByte = (Byte)(DoNotShowAgain ? 0 : 1);
			Module1.GetUserSettings().ApplicationOptions.ShowShareWaypointOnRouteSplitDialog = boolByte != 0;
		}
	}
}
