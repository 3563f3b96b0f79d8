/*
 * Owner-drawn row of the adventure selection list. The item overload of Draw paints only the
 * background, chosen by selection and enabled state. The subitem overload lays out a 32 px score
 * badge with the score centred on it, then the name with the synopsis below, all read from the
 * KeyTag_t in Tag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc
{
  internal class AdventureSelectionListItem_t : RenderUtilItem_t
  {
    public AdventureSelectionListItem_t() : base( string.Empty )
    {
    }

    public override void Draw( DrawListViewItemEventArgs e )
    {
      // A row not yet in a ListView is not painted.
      if ( ListView != null )
      {
        if ( ListView.SelectedIndices.Contains( e.ItemIndex ) == true )
        {
          // Selected rows are handed to Module1.DrawItemForRename. A disabled list fills its rows
          // with the control colour instead of the default background.
          Module1.DrawItemForRename( e, false );
        }
        else if ( ListView.Enabled == false )
        {
          Rectangle bounds = e.Bounds;
          e.Graphics.FillRectangle( SystemBrushes.Control, bounds );
        }
        else
        {
          e.DrawBackground();
        }
      }
    }

    public void Draw( DrawListViewSubItemEventArgs e, System.Drawing.Image aScoreBadge, System.Drawing.Font aFontForScore, System.Drawing.Font aFontForSynopsis )
    {
      const float GAP = 3.0f;
      const float SCORE_SIZE = 32.0f;

      // Zero-width columns are skipped, so no Tag cast is made for them.
      if ( e.Header.Width != 0 )
      {
        // Tag must be a KeyTag_t, as CreateListViewItem sets it; any other Tag throws
        // InvalidCastException.
        AdventureSelectionListCache_t.KeyTag_t key = ( AdventureSelectionListCache_t.KeyTag_t )Tag;

        System.Drawing.RectangleF bounds = Module1.GetSubItemBounds( e );

        bounds.X += GAP;
        // Insets the content 3 px from the cell's left edge.
        bounds.Width -= GAP;

        // Draw the score badge on the left side of the row.
        System.Drawing.RectangleF badgeBounds = bounds;
        badgeBounds.Width = SCORE_SIZE;
        badgeBounds.Height = SCORE_SIZE;
        // Centres the badge vertically. In a 40 px row, the badge goes (40 − 32) / 2 = 4 px down.
        badgeBounds.Y += ( ( bounds.Height - badgeBounds.Height ) / 2 );
        e.Graphics.DrawImage( aScoreBadge, badgeBounds );

        // Draw the score centered within the badge.
        System.Drawing.RectangleF scoreBounds = bounds;
        System.Drawing.SizeF scoreSize = e.Graphics.MeasureString( key.ScoreStr, aFontForScore );
        // Centres the score across the badge width. A score 14 px wide starts (32 − 14) / 2 = 9 px
        // in.
        scoreBounds.X += ( ( badgeBounds.Width - scoreSize.Width ) / 2 );
        scoreBounds.Y += ( ( bounds.Height - aFontForScore.Height ) / 2 );
        e.Graphics.DrawString( key.ScoreStr, aFontForScore, Brushes.White, scoreBounds );

        // Ship off the score badge area on the left side of the row.
        bounds.X = bounds.X + SCORE_SIZE + GAP;
        // The text area starts 38 px after the cell's left edge: the 3 px inset, the 32 px badge
        // and a further 3 px gap.
        bounds.Width = bounds.Width - ( SCORE_SIZE + GAP );

        // Calc bounds for both name and synopsis. Center the pair vertically.
        System.Drawing.RectangleF nameSynopsisBounds = bounds;
        // Centres the name and synopsis as a pair. With a 40 px row and font heights of 15 and 13,
        // the pair starts (40 − 28) / 2 = 6 px down.
        nameSynopsisBounds.Y += ( ( bounds.Height - ( Font.Height + aFontForSynopsis.Height ) ) / 2 );

        // Draw the adventure name.
        e.Graphics.DrawString( key.Name, Font, ForeColorBrush, nameSynopsisBounds );

        // Draw the synopsis below the name text.
        nameSynopsisBounds.Y += Font.Height;
        e.Graphics.DrawString( key.Synopsis, aFontForSynopsis, SystemBrushes.ControlDarkDark, nameSynopsisBounds );
      }
    }

    public unsafe adv.AdventureRecipe_t* AdventureRecipe
    {
      get
      {
        // Has the same cast rule as Draw: Tag must be a KeyTag_t.
        return ( ( AdventureSelectionListCache_t.KeyTag_t )Tag ).AdventureRecipe;
      }
    }
  }

}
