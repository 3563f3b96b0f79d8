/*
 * Keeps the find results of one search type in sorted order by their CompareTo, with ResultRank
 * equal to list position plus one. The insert methods place each result at its sorted position,
 * either appended when it sorts after the last one or found by BinarySearch, and then renumber
 * every result from the lowest changed position. Append skips ordering. The set owns its results
 * and erases them on Clear and on Dispose. IsDirty starts true and is set again by Clear.
 */
#region Using directives

using System.Collections.Generic;

using Cli.Infrastructure;

#endregion

namespace bc
{
  internal partial class FindResults_t : global::System.IDisposable
  {
    public FindResults_t( SearchType_t aSearchType )
    {
      mSearchType = aSearchType;
      mIsDirty = true;
      mResults = new List< FindResult_t >();
    }
    public void Clear()
    {
      List< FindResult_t > results = mResults;

      Collections.Erase( results );

      mIsDirty = true;
    }

    public List< FindResult_t > Insert( List< FindResult_t > aResults)
    {
      // A null list inserts nothing and returns an empty list.
      if(aResults == null)
        return new List< FindResult_t >();
      
      int newIndex;
      int resultCount = mResults.Count;
      int newCount = resultCount;

      foreach( FindResult_t result in aResults )
      {
        int oldResultCount = mResults.Count;

        if(oldResultCount > 0 && result.CompareTo(mResults[oldResultCount - 1]) <= 0)
        {
          // An equal result found by BinarySearch is inserted at the found index, so duplicates
          // are kept here, unlike the single-result Insert.
          newIndex = mResults.BinarySearch(result);
          
          if(newIndex < 0)
          {
            newIndex = ~newIndex;
            
            if(newIndex > mResults.Count) 
              newIndex = mResults.Count;
          }
        }
        else
        {
          newIndex = oldResultCount;                    
        }
      
        mResults.Insert( newIndex, result );

        // newCount tracks the lowest index touched, and ranks before that index stay valid.
        newCount = global::System.Math.Min(newCount, newIndex);
      }

      //
      // Time to renumber the results starting at newCount
      //
      int loop = newCount;
      
      while( mResults.Count != loop )
      {
        // The indexer is evaluated with the old loop value before the increment, so each rank is
        // its index plus one. For example, with [A1, B2, C3] and an insert at index 1, the four
        // entries end up ranked 1, 2, 3 and 4.
        mResults[ loop ].ResultRank = ++loop;
      }

      // The caller gets its own inputs in sorted order, not the whole set.
      var r = new List< FindResult_t >(aResults);
      
      r.Sort();

      return r;
    }
    
    public int Insert( FindResult_t aResult )
    {
      if(aResult == null)
        return -1;

      int newIndex;
      int resultCount = mResults.Count;      
      
      if(resultCount > 0 && aResult.CompareTo(mResults[resultCount - 1]) <= 0)
      {
        newIndex = mResults.BinarySearch(aResult);
        
        if(newIndex < 0)
        {
          newIndex = ~newIndex;
          
          if(newIndex > mResults.Count)
            newIndex = mResults.Count;
        }
        else
        {
          // A result equal to one already held is disposed and rejected with -1, so the caller
          // must not use it afterwards.
          aResult.Dispose();
          return -1;
        }
      }
      else
      {
        newIndex = resultCount;
      }
      
      mResults.Insert( newIndex, aResult );

      // Renumbering starts at the insert position, because every entry from there on shifted by
      // one.
      int loop = newIndex;
      
      while( mResults.Count != loop )
      {
        mResults[ loop ].ResultRank = ++loop;
      }

      return newIndex;
    }

    public int Append( FindResult_t aResult )
    {
      if(aResult == null)
        return -1;

      int numFindResults = mResults.Count;

      // This appends with no order check and gives the new entry a rank of count plus one. It
      // returns the new entry's index.
      aResult.ResultRank = numFindResults + 1;

      mResults.Insert( numFindResults, aResult );

      return numFindResults;
    }

    public int Count
    {
      get
      {
        return mResults.Count;
      }
    }

    public SearchType_t SearchType
    {
      get
      {
        return mSearchType;
      }
    }

    public List< FindResult_t > Results
    {
      get
      {
        return mResults;
      }
    }

    public bool IsDirty
    {
      get
      {
        return mIsDirty;
      }

      set
      {
        if(value != mIsDirty)
        {
          mIsDirty = value;
        }
      }
    }

    /// <summary>
    /// The results are owned by the set: they are released with it (Collections.Erase, as Clear).
    /// </summary>
    private void ReleaseResults()
    {
      Collections.Erase( mResults );
    }

    protected virtual void Dispose( bool disposing )
    {
      if( disposing )
      {
        ReleaseResults();
      }
    }

    public void Dispose()
    {
      Dispose( true );
      global::System.GC.SuppressFinalize( this );
    }        
   
    private SearchType_t mSearchType;
    private bool mIsDirty;
    private List< FindResult_t > mResults;
  }
}
