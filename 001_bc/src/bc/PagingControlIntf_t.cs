/*
 * Page navigation commands, plus the unsigned MyNumPages and MyCurrentPage, and an event raised
 * when the number of pages changes.
 */
using System;

namespace bc
{
    interface PagingControlIntf_t
    {
        void GotoMyPreviousPage();
        void GotoMyNextPage();
        void GotoMyFirstPage();
        void GotoMyLastPage();

        uint MyNumPages { get;}
        uint MyCurrentPage { get; }

        event EventHandler NumberOfPagesChanged;
    }
}
