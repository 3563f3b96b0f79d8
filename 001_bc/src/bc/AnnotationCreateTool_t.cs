/*
 * Adds annotation creation to the panning tool. Each registered panel also gets a click handler
 * and its own PopupList_t, kept per panel in a dictionary. A left click turns the mouse point into
 * a geographic position and opens the edit dialog, and OK creates the annotation there.
 * Unregistering a panel and disposing the tool both release the popup lists.
 */
using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
	/// <summary>
	/// Annotation creation tool of the adventures: a left click on a view asks for the
	/// annotation's name and text at the point under the mouse and, when saved, creates it there.
	/// </summary>
	internal partial class AnnotationCreateTool_t : PanningTool_t
	{
		private Cursor mCursor;
		private Dictionary<Panel, PopupList_t> mPopupLists;

		public AnnotationCreateTool_t()
		{
			mCursor = Module1.GetCursorFactory().WaypointToolCreate();
			mPopupLists = new Dictionary<Panel, PopupList_t>();
		}

		protected override void RegisterHandlers(Panel aControl)
		{
			base.RegisterHandlers(aControl);
			aControl.MouseClick += HandleMouseClick;
			PopupList_t vPopup = new PopupList_t(mTargets[aControl]);
			vPopup.Initialize();
			// Registering the same panel twice disposes the older popup before replacing it, so
			// only one popup lives per panel.
			if (mPopupLists.ContainsKey(aControl))
			{
				mPopupLists[aControl]?.Dispose();
			}
			mPopupLists[aControl] = vPopup;
		}

		protected override void UnregisterHandlers(Panel aControl)
		{
			base.UnregisterHandlers(aControl);
			aControl.MouseClick -= HandleMouseClick;
			if (mPopupLists.ContainsKey(aControl))
			{
				mPopupLists[aControl]?.Dispose();
				mPopupLists.Remove(aControl);
			}
		}

		protected override void SetCursor(Panel aControl)
		{
			aControl.Cursor = mCursor;
		}

		private unsafe void HandleMouseClick(object aSender, MouseEventArgs aArgs)
		{
			Panel vControl = (Panel)aSender;
			// Clicks other than left, a tool that is not selected, an inhibited panel and a panel
			// with no target entry are all ignored.
			if (aArgs.Button != MouseButtons.Left || !IsSelected() || IsInhibited(vControl) || !mTargets.ContainsKey(vControl))
			{
				return;
			}
			geo.Position_t vPosition;
			// The position is written into the stack local through its address. The tag and dialog
			// are disposed when the using block ends, whatever the dialog returns.
			Module1.ScreenToPosition(mTargets[vControl].NearestSearch, aArgs.X, aArgs.Y, &vPosition);
			using (PositionTag_t vTag = new PositionTag_t(&vPosition))
			using (AnnotationEditDialog_t vDialog = new AnnotationEditDialog_t())
			{
				vDialog.Position = vTag;
				if (vDialog.ShowDialog(vControl.FindForm()) == DialogResult.OK)
				{
					Module1.CreateAnnotation(vDialog.Position, vDialog.AnnotationName, vDialog.Description);
				}
			}
		}

		protected override void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				try
				{
					foreach (PopupList_t vPopup in mPopupLists.Values)
					{
						vPopup?.Dispose();
					}
					mPopupLists.Clear();
				}
				finally
				{
					// The finally makes the base disposal run even if a popup's Dispose throws.
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}
	}
}
