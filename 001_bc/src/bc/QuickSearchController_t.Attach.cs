using System;
using System.Windows.Forms;

namespace bc
{
    partial class QuickSearchController_t
    {
        /// <summary>
        /// Makes aTextBox the box the quick search follows (the box that had it is let go first),
        /// with the suggestion list over aOwner and the options the box asks for: the "more"
        /// menu item, zooming to the picked result, searching Yelp and showing balloons, and how
        /// results are scored. The next Enter searches again.
        /// </summary>
        public void AttachControl(Form aOwner, TextBox aTextBox, Boolean aShowMoreMenuItem, Boolean aZoomToFindResult, Boolean aSearchYelp, Boolean aShowBalloons, ScoreType_t aScoreType)
        {
            if (aTextBox != mTextBox)
            {
                DetachControl(mTextBox);
                mTextBox = aTextBox;
                mTextBox.TextChanged += HandleLocationTextBoxChanged;
                mTextBox.KeyUp += HandleLocationTextBoxKeyUp;
            }
            if (mSuggestionList == null)
            {
                AddSuggestionList(aOwner);
            }
            mShowMoreMenuItem = aShowMoreMenuItem;
            mZoomToFindResult = aZoomToFindResult;
            mSearchYelp = aSearchYelp;
            mShowBalloons = aShowBalloons;
            ScoreType = aScoreType;
            if (mLastSearchStr == null)
            {
                mLastSearchStr = String.Empty;
            }
        }
    }
}
