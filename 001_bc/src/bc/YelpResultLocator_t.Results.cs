namespace bc
{
	partial class YelpResultLocator_t
	{
		/// <summary>
		/// The requester found the result's place: the search succeeded, the progress dialog
		/// closes and the subscribers get the position.
		/// </summary>
		public void YelpResultFound(PositionTag_t aPosition)
		{
			mSearchStatus = SearchStatus_t.eSearchSuccess;
			CloseProgressDialog();
			raise_YelpResultLocationSearchSucceeded(this, aPosition);
		}

		/// <summary>
		/// The requester found no place for the result: the search failed and the progress
		/// dialog closes.
		/// </summary>
		public void YelpResultNotFound()
		{
			mSearchStatus = SearchStatus_t.eSearchFailed;
			CloseProgressDialog();
		}

		private void CloseProgressDialog()
		{
			if (mProgressDialog != null && mProgressDialog.Visible)
			{
				mProgressDialog.Close();
			}
		}
	}
}
