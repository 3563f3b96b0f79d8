/*
 * A virtual, owner-drawn list of adventure recipes whose rows are fetched by index from an
 * AdventureSelectionListCache_t and drawn by the items themselves, using the list's score badge
 * and fonts. Initialize must be called before the list needs rows. While the cache rebuilds, the
 * list is emptied and shows a loading image, then gets the new count back. Typing searches row
 * names by case-insensitive prefix and wraps around. After a size change, a 100 ms timer widens
 * the single column to the client width.
 */
using adv;

using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;

namespace bc
{
   class AdventureSelectionList_t : ListView
   {
      IContainer components;
      /// <summary>
      /// Started by each size change; its tick resizes the column once and stops it.
      /// </summary>
      Timer mSizeChangedTimer;
      AdventureSelectionListCache_t mCache;

      PictureBox mLoadingImage;
      Image mScoreBadge;
      Font mFontForScore;
      Font mFontForSynopsis;

      /// <summary>
      /// The list shows the rows of aCache and follows its rebuilds.
      /// </summary>
      /// <summary>
      /// One owner-drawn column as wide as the list (the size timer keeps it so), a loading image
      /// until the cache is built, and the score badge and fonts the rows are drawn with.
      /// </summary>
      public AdventureSelectionList_t()
      {
         InitializeComponent();
         // Details view draws nothing without a column, so one column carries the whole row.
         this.Columns.Add(string.Empty);
         mSizeChangedTimer = new Timer(this.components);
         mSizeChangedTimer.Interval = 100;
         mSizeChangedTimer.Tick += HandleSizeChangedTimerTick;
         mLoadingImage = new PictureBox();
         mLoadingImage.Dock = DockStyle.Fill;
         mLoadingImage.SizeMode = PictureBoxSizeMode.CenterImage;
         mLoadingImage.Image = Resources.AdventureWizard.Loading.Get();
         mLoadingImage.Visible = false;
         this.Controls.Add(mLoadingImage);
         mScoreBadge = Resources.AdventureWizard.ScoreBadge.Get();
         mFontForScore = new Font(this.Font, FontStyle.Bold);
         mFontForSynopsis = new Font(this.Font.FontFamily, this.Font.Size * 0.9f);
         // Two lines (name and synopsis) beside the 32-pixel score badge.
         ImageList rowHeight = new ImageList(this.components);
         // A ListView's rows are as tall as its small images, so a 1×40 image list makes every row
         // 40 pixels high.
         rowHeight.ImageSize = new Size(1, 40);
         this.SmallImageList = rowHeight;
      }

      public void Initialize(AdventureSelectionListCache_t aCache)
      {
         mCache = aCache;
         mCache.BeforeDisplayCacheChange += HandleBeforeDisplayCacheChange;
         mCache.DisplayCacheChanged += HandleDisplayCacheChanged;
         // VirtualListSize must match the cache count, or the list would ask the cache for indexes
         // it does not have.
         this.VirtualListSize = mCache.Count;
      }

      /// <summary>
      /// The recipe of the selected row, or null when no row is selected.
      /// </summary>
      public unsafe adv.AdventureRecipe_t* SelectedAdventureRecipe
      {
         get
         {
            // MultiSelect is off, so at most one index is selected.
            if (this.SelectedIndices.Count == 0)
            {
               return null;
            }
            return ((AdventureSelectionListItem_t)mCache.GetItem(this.SelectedIndices[0])).AdventureRecipe;
         }
      }

      protected override void OnRetrieveVirtualItem(RetrieveVirtualItemEventArgs aArgs)
      {
         // In virtual mode the list keeps no items, so each row is handed over from the cache on
         // request.
         aArgs.Item = mCache.GetItem(aArgs.ItemIndex);
         base.OnRetrieveVirtualItem(aArgs);
      }

      protected override void OnDrawItem(DrawListViewItemEventArgs aArgs)
      {
         ((AdventureSelectionListItem_t)aArgs.Item).Draw(aArgs);
         
         base.OnDrawItem(aArgs);
      }

      protected override void OnDrawSubItem(DrawListViewSubItemEventArgs aArgs)
      {
         ((AdventureSelectionListItem_t)aArgs.Item).Draw(aArgs, mScoreBadge, mFontForScore, mFontForSynopsis);
         
         base.OnDrawSubItem(aArgs);
      }

      protected override void OnSearchForVirtualItem(SearchForVirtualItemEventArgs aArgs)
      {
         int i;

         // Searches from StartIndex to the end and then from 0 up to StartIndex: with 10 rows, a
         // start of 7 and a match at 2, the first loop checks 7 to 9 and the second finds 2. Index
         // stays -1 when no name matches.
         for (i = aArgs.StartIndex; i < this.mCache.Count; i++)
         {
            if (this.mCache.Items.Keys[i].Name.StartsWith(aArgs.Text, System.StringComparison.CurrentCultureIgnoreCase))
            {
               aArgs.Index = i;
               break;
            }
         }

         // No match on the first search, so go through the top of the list again
         if (aArgs.Index == -1)
         {
            for (i = 0; i < aArgs.StartIndex; i++)
            {
                if (this.mCache.Items.Keys[i].Name.StartsWith(aArgs.Text, System.StringComparison.CurrentCultureIgnoreCase))
                {
                   aArgs.Index = i;
                   break;
                }
            }
         }

         base.OnSearchForVirtualItem(aArgs);
      }

      protected override void OnSizeChanged(System.EventArgs aArgs)
      {
         base.OnSizeChanged(aArgs);

         // OnSizeChanged can run before the constructor has created the timer, hence the null
         // check.
         if (mSizeChangedTimer != null)
         {
            mSizeChangedTimer.Start();
         }

         Module1.GetApplication().ExpandDoubleBufferContextMaximumSize(this);
      }

      void InitializeComponent()
      {
         this.components = new System.ComponentModel.Container();
         this.SuspendLayout();
         // 
         // AdventureSelectionList_t
         // 
         this.AllowColumnReorder = false;
         this.AllowDrop = false;
         this.FullRowSelect = true;
         this.HideSelection = false;
         this.LabelEdit = false;
         this.LabelWrap = false;
         this.MultiSelect = false;
         this.OwnerDraw = true;
         this.ShowGroups = false;
         this.View = System.Windows.Forms.View.Details;
         this.VirtualMode = true;
         this.ResumeLayout(false);
      }

      void HandleBeforeDisplayCacheChange()
      {
         // Setting the size to zero first keeps the list from asking for rows while the cache
         // rebuilds.
         this.VirtualListSize = 0;
         mLoadingImage.Visible = true;
      }

      void HandleDisplayCacheChanged()
      {
            int aNewCount = mCache.Count;
            
            this.VirtualListSize = aNewCount;
            if (this.Visible)
            {
               // A hidden list is not refreshed; it repaints when it is next shown.
               this.Refresh();
            }

            mLoadingImage.Visible = false;
      }

      void HandleSizeChangedTimerTick(object sender, EventArgs e)
      {
         mSizeChangedTimer.Stop();
         if (this.Columns.Count > 0)
         {
            Rectangle clientRect = this.ClientRectangle;
            this.Columns[0].Width = clientRect.Width;
            this.Invalidate();
         }
      }
   }
}
