/*
 * Pages a printable section. MoveToPage picks a page by Selector_t, DisplayPage draws it into a
 * client rectangle, and PrintPage draws it into a page rectangle. The three flags are each
 * marshalled as one byte.
 */
using System.Drawing;
using System.Drawing.Printing;
using System.Runtime.InteropServices;

namespace bc
{
    interface PrintPagingSectionIntf_t
    {
        /// <summary>
        /// Values run from 0 to 3 in the declared order. eCurrent is 0, so it is the default
        /// selector.
        /// </summary>
        enum Selector_t
        {
            eCurrent = 0,
            eFirst,
            eNext,
            ePrevious
        };

        void MoveToPage( Selector_t  aWhichPage );

        void AdjustPageSettingsForPage( PageSettings aPageSettings );

        void DisplayPage( Graphics aGraphics, Rectangle aClientRectangle );

        void PrintPage( Graphics aGraphics, RectangleF  aPageRectangle );
        
        bool PagesArePresent{ [return: MarshalAs(UnmanagedType.U1)] get; }

        bool IsOnFirstPage { [return: MarshalAs(UnmanagedType.U1)] get; }

        bool IsOnLastPage { [return: MarshalAs(UnmanagedType.U1)] get; }
    }
}
