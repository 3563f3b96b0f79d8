/*
 * Caches the rows of the adventure selection list. The cache is a SortedList keyed by KeyTag_t,
 * which holds the recipe pointer, score, name and synopsis. Each row's ListViewItem is made lazily
 * the first time GetItem asks for it. Every Fill overload raises BeforeDisplayCacheChange, empties
 * the cache, then starts the background worker with an av.BuildRequest_t built from its arguments.
 * Dispose asks the worker to cancel, clears the rows and disposes mPossibleAdventures.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace bc
{

  internal partial class AdventureSelectionListCache_t : System.IDisposable
  {
    public partial class KeyTag_t : System.IComparable< AdventureSelectionListCache_t.KeyTag_t >
    {
      protected unsafe adv.AdventureRecipe_t* mAdventureRecipe;
      protected int mScore;
      protected string mScoreStr;
      protected string mName;
      protected string mSynopsis;

      public unsafe adv.AdventureRecipe_t* AdventureRecipe
      {
        get
        {
          return mAdventureRecipe;
        }
      }

      public int Score
      {
        get
        {
          return mScore;
        }
      }

      public string ScoreStr
      {
        get
        {
          return mScoreStr;
        }
      }

      public virtual string Name
      {
        get
        {
          return mName;
        }
      }

      public virtual string Synopsis
      {
        get
        {
          return mSynopsis;
        }
      }

      public virtual ListViewItem CreateListViewItem()
      {
        // The item's text is empty and its Tag points back to this key.
        // AdventureSelectionListItem_t.Draw reads the score, name and synopsis from that Tag.
        AdventureSelectionListItem_t item = new AdventureSelectionListItem_t();

        item.ImageIndex = 0;
        item.Text = string.Empty;
        item.Tag = this;

        return item;
      }

      public virtual int CompareTo( AdventureSelectionListCache_t.KeyTag_t aOther )
      {
        // The operands are reversed so higher scores sort first. For this = 80 and other = 50,
        // 50.CompareTo(80) is -1, so this key comes first.
        int scoreDiff = aOther.mScore.CompareTo( mScore );

        if ( scoreDiff == 0 )
        {
          // Equal scores fall back to an ordinal name order. Keys with the same score and name
          // compare as 0, so the SortedList treats them as one entry.
          return string.CompareOrdinal( Name, aOther.Name );
        }

        return scoreDiff;
      }
    }

    public delegate void CacheSizeChangedHandler();
    public event CacheSizeChangedHandler CacheSizeChanged;

    protected void raise_CacheSizeChanged()
    {
      // Copying to a local keeps a handler that is removed between the check and the call from
      // causing a null invocation.
      CacheSizeChangedHandler handler = CacheSizeChanged;
      if ( handler != null )
        handler();
    }

    public  delegate void DisplayCacheChangedHandler();
    public event DisplayCacheChangedHandler BeforeDisplayCacheChange;

    protected void raise_BeforeDisplayCacheChange()
    {
      DisplayCacheChangedHandler handler = BeforeDisplayCacheChange;
      if ( handler != null )
        handler();

    }

    public event DisplayCacheChangedHandler DisplayCacheChanged;

    protected void raise_DisplayCacheChanged()
    {
      DisplayCacheChangedHandler handler = DisplayCacheChanged;
      if ( handler != null )
        handler();
    }

    public ListViewItem GetItem( int aIndex )
    {
      // An index at or past Count gives null. A negative index passes this test and throws from
      // Values.
      if ( aIndex >= mCache.Count )
      {
        return null;
      }

      if ( mCache.Values[ aIndex ] == null )
      {
        // Row 3, for example, gets its item created on the first call. Later calls return that
        // same item.
        AdventureSelectionListCache_t.KeyTag_t key = mCache.Keys[ aIndex ];

        ListViewItem i = key.CreateListViewItem();

        // Assigning through an existing key replaces the value only, so the sort order and indices
        // stay the same.
        mCache[ key ] = i;

        return i;
      }

      return mCache.Values[ aIndex ];
    }

    public void Fill( IList< DisplayGroup_t > aSources )
    {
      if ( BeforeDisplayCacheChange != null )
      {
        BeforeDisplayCacheChange();
      }

      // The cache is emptied before the worker starts. If RunWorkerAsync then throws because a
      // build is still running, the list stays empty.
      mCache.Clear();

      mWorker.RunWorkerAsync( new av.BuildRequest_t( aSources ) );
    }

    public unsafe void Fill( DisplayGroup_t aSource, Standard.TrackList* aTracks )
    {
      if ( BeforeDisplayCacheChange != null )
      {
        BeforeDisplayCacheChange();
      }

      mCache.Clear();

      mWorker.RunWorkerAsync( new av.BuildRequest_t( aSource, aTracks ) );
    }

    public unsafe void Fill( DisplayGroup_t aSource, Database.TrackId_t* aTrackId )
    {
      if ( BeforeDisplayCacheChange != null )
      {
        BeforeDisplayCacheChange();
      }

      mCache.Clear();

      mWorker.RunWorkerAsync( new av.BuildRequest_t( aSource, aTrackId ) );
    }

    public void Fill( DisplayGroup_t aSource )
    {
      if ( BeforeDisplayCacheChange != null )
      {
        BeforeDisplayCacheChange();
      }

      mCache.Clear();

      mWorker.RunWorkerAsync( new av.BuildRequest_t( aSource ) );
    }

    public int Count
    {
      get
      {
        return mCache.Count;
      }
    }

    public System.Collections.Generic.SortedList< AdventureSelectionListCache_t.KeyTag_t, ListViewItem > Items
    {
      get
      {
        // Returns the live SortedList, not a copy, so callers see each later Clear and fill.
        return mCache;
      }
    }

    /// <summary>
    /// A build still running is asked to stop; the worker and the rows go.
    /// </summary>
    private void ReleaseManagedResources()
    {
      if ( mWorker != null )
      {
        mWorker.CancelAsync();
        mWorker.Dispose();
      }
      if ( mCache != null )
      {
        mCache.Clear();
      }
    }

    [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool A_0)
    {
      if(A_0)
      {
        try
        {
          // mPossibleAdventures is disposed in finally, so it is released even if cancelling or
          // clearing throws. Dispose(false) does nothing.
          ReleaseManagedResources();
        }
        finally
        {
          ( ( System.IDisposable )mPossibleAdventures ).Dispose();
        }
      }
    }

    public void Dispose()
    {
      Dispose( true );
      System.GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Builds the rows from each av.BuildRequest_t handed to RunWorkerAsync.
    /// </summary>
    private System.ComponentModel.BackgroundWorker mWorker;
    private readonly NativeInterop.AdventureList mPossibleAdventures;
    /// <summary>
    /// Maps each key to its ListViewItem. A null value means GetItem has not yet created the item.
    /// </summary>
    private System.Collections.Generic.SortedList< AdventureSelectionListCache_t.KeyTag_t, ListViewItem > mCache;
  }
}
