using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace bc
{
  internal partial class AdventureSelectionListCache_t
  {
    public partial class KeyTag_t
    {
      /// <summary>
      /// The key of one possible adventure: its recipe with the score, name and synopsis that the
      /// adventure engine gives it.
      /// </summary>
      public unsafe KeyTag_t( adv.AdventureRecipe_t* aAdventureRecipe )
      {
        mAdventureRecipe = aAdventureRecipe;
        mScore = Module1.GetAdventureRecipeScore( aAdventureRecipe );
        mScoreStr = mScore.ToString();
        mName = Module1.GetAdventureRecipeName( aAdventureRecipe ) ?? string.Empty;
        mSynopsis = Module1.GetAdventureRecipeSynopsis( aAdventureRecipe ) ?? string.Empty;
      }
    }

    /// <summary>
    /// The cache owns the native list of possible adventures that its builds fill; the build runs
    /// on a worker that can be cancelled.
    /// </summary>
    public unsafe AdventureSelectionListCache_t()
    {
      mPossibleAdventures = new NativeInterop.AdventureList( Module1.CreateAdventureList() );
      mCache = new SortedList< KeyTag_t, ListViewItem >();
      mWorker = new BackgroundWorker();
      mWorker.WorkerSupportsCancellation = true;
      mWorker.DoWork += HandleDoWork;
      mWorker.RunWorkerCompleted += HandleWorkCompleted;
    }

    /// <summary>
    /// Shows the possible adventures of a list made elsewhere (it stays its maker's).
    /// </summary>
    public unsafe void Fill( NativeInterop.AdventureList aPossibleAdventures )
    {
      if ( BeforeDisplayCacheChange != null )
      {
        BeforeDisplayCacheChange();
      }
      mCache.Clear();
      foreach ( KeyTag_t key in CreateKeys( aPossibleAdventures.Get() ) )
      {
        mCache[ key ] = null;
      }
      raise_DisplayCacheChanged();
      raise_CacheSizeChanged();
    }

    private static unsafe List< KeyTag_t > CreateKeys( void* aPossibleAdventures )
    {
      List< KeyTag_t > keys = new List< KeyTag_t >();
      int count = Module1.AdventureRecipeCount( aPossibleAdventures );
      for ( int i = 0; i < count; i++ )
      {
        keys.Add( new KeyTag_t( Module1.AdventureRecipeAt( aPossibleAdventures, i ) ) );
      }
      return keys;
    }

    /// <summary>
    /// The adventure engine finds the adventures the sources' tracks (or only the target tracks)
    /// make; their keys are made here, off the user interface thread.
    /// </summary>
    private unsafe void HandleDoWork( object aSender, DoWorkEventArgs aArgs )
    {
      using ( av.BuildRequest_t request = ( av.BuildRequest_t )aArgs.Argument )
      {
        Module1.FindPossibleAdventures( mPossibleAdventures.Get(), request.DisplayGroupSources, request.TargetTrackIds );
      }
      aArgs.Cancel = mWorker.CancellationPending;
      if ( !aArgs.Cancel )
      {
        aArgs.Result = CreateKeys( mPossibleAdventures.Get() );
      }
    }

    /// <summary>
    /// The new keys fill the cache (their rows are made when first shown) and the list is told.
    /// </summary>
    private void HandleWorkCompleted( object aSender, RunWorkerCompletedEventArgs aArgs )
    {
      if ( aArgs.Cancelled || aArgs.Error != null )
      {
        return;
      }
      foreach ( KeyTag_t key in ( List< KeyTag_t > )aArgs.Result )
      {
        mCache[ key ] = null;
      }
      raise_DisplayCacheChanged();
      raise_CacheSizeChanged();
    }
  }
}
