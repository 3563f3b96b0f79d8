/*
 * Draws the single cell of the simple directions layout as two lines: the instruction in bold,
 * then either the whole route's time and length on the first row or the leg's time and length on
 * later rows. The route it was built with is kept for the totals and dropped on Dispose.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace bc {

  internal partial class SimpleDirectionSubItem_t : ListViewItem.ListViewSubItem, IDisposable {

    private RouteIntf_t                           mRoute;

    public SimpleDirectionSubItem_t(RouteIntf_t aRoute) {
      mRoute = aRoute;
    }

    public void Draw(DrawListViewSubItemEventArgs aArgs, Font aItemFont, Font aBoldItemFont) {
      // A zero-width column is skipped entirely.
      if (aArgs.Header.Width != 0) {
        RectangleF lBounds = aArgs.Bounds;
        lBounds.X += 9f;
        lBounds.Width -= 9f;
        RouteDirectionIntf_t lDirection = (RouteDirectionIntf_t)aArgs.Item.Tag;

        RectangleF lTextBounds = lBounds;
        // Centers a block of two bold lines plus 2 pixels. With a 40-high cell and a 15-high bold
        // font, the first line starts (40 - 32) * 0.5 = 4 down.
        lTextBounds.Y += (float)((lBounds.Height - (aBoldItemFont.Height + aBoldItemFont.Height + 2)) * 0.5);
        lTextBounds.Height = aBoldItemFont.Height;
        Brush lBrush = SystemBrushes.WindowText;
        aArgs.Graphics.DrawString(lDirection.Text, aBoldItemFont, lBrush, lTextBounds, new StringFormat());

        lTextBounds.Y += aItemFont.Height + 2;
        lTextBounds.Height = aBoldItemFont.Height;
        string lText = string.Empty;
        // Row 0 shows route totals; every other row shows its own leg.
        if (aArgs.Item.Index == 0) {
          lText = GetTotalsText();
        } else {
          lText = GetLegTimeAndDistanceText(lDirection);
        }
        if (!string.IsNullOrEmpty(lText)) {
          aArgs.Graphics.DrawString(lText, aItemFont, lBrush, lTextBounds, new StringFormat());
        }
      }
    }

    /// <summary>
    /// The whole route's time and length, as the first row shows them.
    /// </summary>
    private string GetTotalsText() {
      if (mRoute == null) {
        return string.Empty;
      }
      TimeSpan lTime = mRoute.Time;
      // Hours come from TotalHours, so they can exceed 24. For example, 1 hour 5 minutes gives
      // "1:05", and 26 hours 30 minutes gives "26:30".
      return JoinTimeAndDistance(string.Format("{0}:{1:00}", (int)lTime.TotalHours, lTime.Minutes), Module1.FormatDistance(mRoute.Length));
    }

    private string GetLegTimeAndDistanceText(RouteDirectionIntf_t aDirection) {
      return JoinTimeAndDistance(aDirection.LegTimeString, aDirection.LegLengthString);
    }

    /// <summary>
    /// For "0:12" and "3 km" the result is "0:12, 3 km". An empty time yields just the distance,
    /// and a null distance with it yields the empty string.
    /// </summary>
    private static string JoinTimeAndDistance(string aTime, string aDistance) {
      if (string.IsNullOrEmpty(aTime)) {
        return aDistance ?? string.Empty;
      }
      if (string.IsNullOrEmpty(aDistance)) {
        return aTime;
      }
      return aTime + ", " + aDistance;
    }

    private void ReleaseRoute() {
      mRoute = null;
    }

    protected virtual void Dispose(bool aDisposing) {
      if (aDisposing) {
        ReleaseRoute();
      }
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
