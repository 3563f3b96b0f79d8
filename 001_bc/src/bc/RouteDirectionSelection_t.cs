using System.Collections.Generic;
using System.Windows.Forms;

namespace bc
{
    /// <summary>
    /// The map follows the rows selected in a route's directions or stops list (each row's Tag is
    /// a RouteDirectionIntf_t; a stop is one too): it zooms to all their positions or pans, at its
    /// scale, to the first. Rows without a position are skipped; with none the map stays.
    /// </summary>
    internal static class RouteDirectionSelection_t
    {
        public static void ZoomTo(List<ListViewItem> aItems)
        {
            List<PositionTag_t> lPositions = Positions(aItems);
            if (lPositions.Count != 0)
            {
                Module1.ZoomToPositions(lPositions);
            }
        }

        public static void CenterOn(List<ListViewItem> aItems)
        {
            List<PositionTag_t> lPositions = Positions(aItems);
            if (lPositions.Count != 0)
            {
                Module1.PanToPosition(lPositions[0]);
            }
        }

        private static List<PositionTag_t> Positions(List<ListViewItem> aItems)
        {
            List<PositionTag_t> lPositions = new List<PositionTag_t>();
            foreach (ListViewItem lItem in aItems)
            {
                PositionTag_t lPosition = ((RouteDirectionIntf_t)lItem.Tag).Position;
                if (lPosition != null)
                {
                    lPositions.Add(lPosition);
                }
            }
            return lPositions;
        }
    }
}
