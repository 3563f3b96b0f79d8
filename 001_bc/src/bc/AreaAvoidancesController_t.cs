using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// Controller of the area avoidances window: it lists the avoidance areas of the selected
	/// activity profile in its view, adds the boxes drawn with the create tool, deletes, renames
	/// and shows them on the map, and keeps the view's tool buttons on the selected tool. The map's
	/// avoidance layers draw the areas while the window is open.
	/// </summary>
	internal class AreaAvoidancesController_t : NativeInterop.Singleton_t<AreaAvoidancesController_t>, IDisposable
	{
		public event AreaAvoidancesEventHandler_t AreaAvoidancesDisplayChanged;

		private AreaAvoidancesViewIntf_t mView;
		private List<string> mAvoidances;
		private bool mShowing;

		private AreaAvoidancesController_t()
		{
			mAvoidances = new List<string>();
			mShowing = false;
		}

		[return: System.Runtime.InteropServices.MarshalAs(System.Runtime.InteropServices.UnmanagedType.U1)]
		public bool ShouldShowAvoidances()
		{
			return mShowing;
		}

		public unsafe int CurrentProfileId()
		{
			return Module1.SelectedProfileId(Module1.TheAppController());
		}

		/// <summary>
		/// Opens the window (made on first use) on the current profile's areas.
		/// </summary>
		public unsafe void Show()
		{
			if (mView == null)
			{
				mView = new AreaAvoidancesView_t();
				mView.CreateRequested += HandleCreateRequested;
				mView.PanRequested += HandlePanRequested;
				mView.ZoomRequested += HandleZoomRequested;
				mView.DeleteRequested += HandleDeleteRequested;
				mView.ShowOnMapRequested += HandleShowOnMapRequested;
				mView.CloseRequested += HandleCloseRequested;
				mView.AfterNameChange += HandleAfterNameChange;
				Module1.GetToolBelt().ToolChanged += HandleToolChanged;
				AreaAvoidancesCreateTool_t createTool = Module1.GetToolBelt().GetTool(ToolType_t.eAvoidancesCreate) as AreaAvoidancesCreateTool_t;
				if (createTool != null)
				{
					createTool.AvoidanceAreaFinished += HandleAvoidanceAreaFinished;
				}
			}
			RefreshList();
			mView.SelectTool(Module1.GetToolBelt().SelectedType);
			mView.Show();
			SetShowing(true);
		}

		private void SetShowing(bool aShowing)
		{
			mShowing = aShowing;
			AreaAvoidancesEventHandler_t handler = AreaAvoidancesDisplayChanged;
			if (handler != null)
			{
				handler();
			}
		}

		private void RefreshList()
		{
			mAvoidances = Module1.GetAreaAvoidanceNames(CurrentProfileId()) ?? new List<string>();
			mView.FillAvoidanceList(mAvoidances);
		}

		private void AvoidancesChanged()
		{
			RefreshList();
			SetShowing(mShowing);
		}

		private void HandleCreateRequested(object aSender, EventArgs aArgs)
		{
			Module1.GetToolBelt().ForceSelect(ToolType_t.eAvoidancesCreate);
		}

		private void HandlePanRequested(object aSender, EventArgs aArgs)
		{
			Module1.GetToolBelt().ForceSelect(ToolType_t.eHand);
		}

		private void HandleZoomRequested(object aSender, EventArgs aArgs)
		{
			Module1.GetToolBelt().ForceSelect(ToolType_t.eZoom);
		}

		private void HandleDeleteRequested(object aSender, EventArgs aArgs)
		{
			List<string> selected = mView.SelectedAvoidances();
			if (selected.Count > 0)
			{
				Module1.DeleteAreaAvoidances(CurrentProfileId(), selected);
				AvoidancesChanged();
			}
		}

		private void HandleShowOnMapRequested(object aSender, EventArgs aArgs)
		{
			List<string> selected = mView.SelectedAvoidances();
			if (selected.Count > 0)
			{
				Module1.ZoomToAreaAvoidances(CurrentProfileId(), selected);
			}
		}

		/// <summary>
		/// The window closes and the map goes back to the default tool.
		/// </summary>
		private void HandleCloseRequested(object aSender, EventArgs aArgs)
		{
			mView.CloseDialog();
			if (Module1.GetToolBelt().SelectedType == ToolType_t.eAvoidancesCreate)
			{
				Module1.GetToolBelt().ForceSelect(ToolBelt_t.DefaultType);
			}
			SetShowing(false);
		}

		/// <summary>
		/// A new name that the profile refuses (empty or taken) keeps the old one.
		/// </summary>
		private void HandleAfterNameChange(LabelEditEventArgs aArgs)
		{
			if (aArgs.Label == null || aArgs.Item < 0 || aArgs.Item >= mAvoidances.Count)
			{
				return;
			}
			if (!Module1.RenameAreaAvoidance(CurrentProfileId(), mAvoidances[aArgs.Item], aArgs.Label))
			{
				aArgs.CancelEdit = true;
				return;
			}
			mAvoidances[aArgs.Item] = aArgs.Label;
			SetShowing(mShowing);
		}

		private void HandleToolChanged(ToolType_t aType)
		{
			mView.SelectTool(aType);
		}

		/// <summary>
		/// A box drawn with the create tool becomes an avoidance area of the profile.
		/// </summary>
		private unsafe void HandleAvoidanceAreaFinished(geo.Box_t* aBox)
		{
			if (mShowing)
			{
				Module1.AddAreaAvoidance(CurrentProfileId(), aBox);
				AvoidancesChanged();
			}
		}

		public unsafe void Dispose()
		{
			if (mView != null)
			{
				Module1.GetToolBelt().ToolChanged -= HandleToolChanged;
				AreaAvoidancesCreateTool_t createTool = Module1.GetToolBelt().GetTool(ToolType_t.eAvoidancesCreate) as AreaAvoidancesCreateTool_t;
				if (createTool != null)
				{
					createTool.AvoidanceAreaFinished -= HandleAvoidanceAreaFinished;
				}
				IDisposable view = mView as IDisposable;
				mView = null;
				if (view != null)
				{
					view.Dispose();
				}
			}
			GC.SuppressFinalize(this);
		}
	}
}
