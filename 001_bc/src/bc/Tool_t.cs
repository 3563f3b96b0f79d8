using System;
using System.Collections.Generic;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
	/// <summary>
	/// Base of the map tools in the tool belt. A tool knows the map panels it works on (its
	/// targets); while it is selected its mouse and key handlers are hooked on each of them.
	/// </summary>
	internal abstract class Tool_t : IDisposable
	{
		/// <summary>
		/// A map panel a tool works on, with the overlay it draws on, the view controller of the
		/// panel and the native search used to find the data under the pointer.
		/// </summary>
		public unsafe class ToolTarget_t
		{
			private readonly Panel mControl;
			private readonly ToolOverlayIntf_t mOverlay;
			private readonly ViewController_t mController;
			private readonly MapDisplay.NearestSearchIntf_t* mNearestSearch;

			public ToolTarget_t(Panel aControl, ToolOverlayIntf_t aOverlay, ViewController_t aController, MapDisplay.NearestSearchIntf_t* aNearestSearch)
			{
				mControl = aControl;
				mOverlay = aOverlay;
				mController = aController;
				mNearestSearch = aNearestSearch;
			}

			public Panel Control
			{
				get { return mControl; }
			}

			public ToolOverlayIntf_t Overlay
			{
				get { return mOverlay; }
			}

			public ViewController_t Controller
			{
				get { return mController; }
			}

			public MapDisplay.NearestSearchIntf_t* NearestSearch
			{
				get { return mNearestSearch; }
			}
		}

		protected Dictionary<Panel, ToolTarget_t> mTargets;
		private bool mSelected;

		protected Tool_t()
		{
			mTargets = new Dictionary<Panel, ToolTarget_t>();
			mSelected = false;
		}

		/// <summary>
		/// A target added while the tool is selected gets its handlers at the next Select.
		/// </summary>
		public void AddTarget(ToolTarget_t aTarget)
		{
			mTargets[aTarget.Control] = aTarget;
		}

		/// <summary>
		/// The target registered for the panel (the map menu's actions work at its positions).
		/// </summary>
		public ToolTarget_t TargetOf(Panel aControl)
		{
			return mTargets[aControl];
		}

		/// <summary>
		/// Hooks the handlers on every target and sets each one's cursor. Selecting a selected
		/// tool does nothing, so handlers are never hooked twice.
		/// </summary>
		public virtual void Select()
		{
			if (mSelected)
			{
				return;
			}
			mSelected = true;
			foreach (Panel vControl in mTargets.Keys)
			{
				RegisterHandlers(vControl);
				SetCursor(vControl);
			}
		}

		/// <summary>
		/// Called when the selected tool is chosen again.
		/// </summary>
		public virtual void Reselect()
		{
		}

		public virtual void Deselect()
		{
			if (!mSelected)
			{
				return;
			}
			mSelected = false;
			foreach (Panel vControl in mTargets.Keys)
			{
				UnregisterHandlers(vControl);
			}
		}

		/// <summary>
		/// Drops whatever the tool has painted over the map for a pending action. Tools that
		/// paint nothing of their own do nothing.
		/// </summary>
		public virtual void CancelPainting()
		{
		}

		/// <summary>
		/// Takes away a rubber band the tool has under way. Tools without one do nothing.
		/// </summary>
		public virtual void CancelRubberBanding()
		{
		}

		public bool IsSelected()
		{
			return mSelected;
		}

		/// <summary>
		/// A tool acts only on the panels it was given as targets.
		/// </summary>
		public virtual bool IsInhibited(Control aControl)
		{
			Panel vPanel = aControl as Panel;
			return vPanel == null || !mTargets.ContainsKey(vPanel);
		}

		protected abstract void RegisterHandlers(Panel aControl);

		protected abstract void UnregisterHandlers(Panel aControl);

		protected abstract void SetCursor(Panel aControl);

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		/// <summary>
		/// Unhooks the handlers of a tool that is still selected.
		/// </summary>
		protected virtual void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				Deselect();
			}
		}
	}
}
