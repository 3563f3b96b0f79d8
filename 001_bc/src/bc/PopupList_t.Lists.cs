using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using NativeInterop;

namespace bc
{
    /// <summary>
    /// The hover tooltip of the map items under a resting mouse, and the click list: a balloon
    /// with the items under a click (picking one shows its properties) and a box to search near
    /// the spot.
    /// </summary>
    internal partial class PopupList_t
    {
        private unsafe void HandleTimerTick(object aSender, EventArgs aArgs)
        {
            mHoverTimer.StopTimer();
            if (!mShowHoverResult || mTarget.Control == null)
            {
                return;
            }
            Point point = mTarget.Control.PointToClient(Control.MousePosition);
            geo.Position_t position;
            Module1.ScreenToPosition(mTarget.NearestSearch, point.X, point.Y, &position);
            RemoveHoverList();
            mHoverLists[mTarget.Control] = Module1.CreateNearestTooltip(&position, mTarget);
        }

        /// <summary>
        /// A double click shows the properties of the nearest item straight away.
        /// </summary>
        private unsafe void DisplayFirstProperty(Point aPoint)
        {
            geo.Position_t position;
            Module1.ScreenToPosition(mTarget.NearestSearch, aPoint.X, aPoint.Y, &position);
            Module1.DisplayNearestProperties(mTarget.NearestSearch, &position);
        }

        private unsafe void CreateClickList(Point aPoint)
        {
            RemoveClickList();
            RemoveHoverList();
            geo.Position_t position;
            Module1.ScreenToPosition(mTarget.NearestSearch, aPoint.X, aPoint.Y, &position);
            List<TagPair> items = new List<TagPair>();
            Module1.GetNearestResults(mTarget.NearestSearch, &position, items);

            TableLayoutPanel panel = new TableLayoutPanel();
            panel.AutoSize = true;
            panel.ColumnCount = 1;
            mCurrentTextBox = new TextBox();
            mCurrentTextBox.Width = 200;
            mCurrentTextBox.GotFocus += HandlePopupTextBoxFocused;
            panel.Controls.Add(mCurrentTextBox);
            if (items.Count > 0)
            {
                ListBox list = new ListBox();
                list.Width = 200;
                list.IntegralHeight = true;
                list.Height = list.ItemHeight * Math.Min(items.Count, 8) + 4;
                list.DisplayMember = "Second";
                foreach (TagPair item in items)
                {
                    list.Items.Add(item);
                }
                list.Click += HandleClickListItemClicked;
                panel.Controls.Add(list);
            }

            mClickListBalloon = Module1.GetBalloonManager().AddControl(panel, new PositionTag_t(&position), BalloonPopupIntf_t.BalloonPriority_t.eSingleton);
            mClickListBalloon.Closable = true;
            mClickListBalloon.BalloonVisibilityChanged += HandleClickListVisibilityChanged;
            mClickListBalloon.ShowPopup();
        }

        private void HandleClickListItemClicked(object aSender, EventArgs aArgs)
        {
            TagPair item = ((ListBox)aSender).SelectedItem as TagPair;
            if (item != null)
            {
                HandlePropertiesBalloonLaunched(aSender, aArgs);
                Module1.DisplayNearestResultProperties(item.First);
            }
        }

        /// <summary>
        /// A result picked in the click list's search box closes the list; the quick search shows it.
        /// </summary>
        private void HandleFindResultSelected(QuickSearchController_t aSender, ScoredResult_t aResult)
        {
            if (mClickListBalloon != null && aSender.SearchTextBox == mCurrentTextBox)
            {
                RemoveClickList();
            }
        }
    }
}
