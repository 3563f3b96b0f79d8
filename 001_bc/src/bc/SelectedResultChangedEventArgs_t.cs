/*
 * Event arguments carrying a find result. The parameterless constructor leaves Result null.
 */
using System;

namespace bc
{
  internal class SelectedResultChangedEventArgs_t : EventArgs
  {
    public SelectedResultChangedEventArgs_t(FindResult_t aResult)
    {
      mResult = aResult;
    }

    public SelectedResultChangedEventArgs_t()
    {
      mResult = null;
    }

    public FindResult_t Result
    {
      get{ return mResult; }
    }
    
    private FindResult_t mResult;
  }
}
