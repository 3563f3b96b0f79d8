/*
 * Saves the first and last selected indices of a ListView. On dispose it clears the selection and
 * selects every index between them, inclusive. A using block can therefore restore a contiguous
 * selection, and callers may move the bounds through the properties first.
 */
using System;
using System.Windows.Forms;

namespace cv
{
  partial class SelectionSaver_t : IDisposable
  {
    ListView mList;
    int mFirstSelected;
    int mLastSelected;

    public SelectionSaver_t(ListView aList)
    {
      mList = aList;
      // At least one item must be selected, since SelectedIndices[0] throws
      // ArgumentOutOfRangeException on an empty selection.
      mFirstSelected = mList.SelectedIndices[0];
      // Only the end points are kept, so a selection of 1 and 4 is restored as 1, 2, 3, 4.
      mLastSelected =  mList.SelectedIndices[mList.SelectedIndices.Count - 1];
    }

    public int FirstSelected
    {
      get { return mFirstSelected; }
      set { mFirstSelected = value; }
    }

    public int LastSelected
    {
      get { return mLastSelected; }
      set { mLastSelected = value; }
    }

    /// <summary>
    /// Selects the saved range again, as FirstSelected and LastSelected now stand.
    /// </summary>
    private void Destroy()
    {
      mList.SelectedIndices.Clear();
      // With first 2 and last 4 this adds 2, 3 and 4. If first exceeds last, nothing is added and
      // the list ends with no selection.
      for (int i = mFirstSelected; i <= mLastSelected; i++)
      {
        mList.SelectedIndices.Add(i);
      }
    }

    protected virtual void Dispose(bool aDispose)
    {
      if (aDispose)
      { Destroy(); }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
