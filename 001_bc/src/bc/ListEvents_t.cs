/*
 * Declares four callback types whose parameters are pointers to Int32 ids, so both raising and
 * handling these events need unsafe code. It also declares two interfaces, one for lists and one
 * for list folders. Each interface groups added, renamed, deleted and moved events.
 */
using System;

namespace bc
{
    unsafe delegate void DatabaseListEventHandler_t(System.Int32* aListId);
    unsafe delegate void DatabaseListFolderEventHandler_t(System.Int32* aListFolderId);
    /// <summary>
    /// The move handlers take a second pointer for the parent id next to the moved item's id.
    /// </summary>
    unsafe delegate void DatabaseListFolderMovedEventHandler_t(Int32* aListFolderId, Int32* aParentId);
    unsafe delegate void DatabaseListMovedEventHandler_t(Int32* aListId, Int32* aParentId);

    interface ListEvents_t
    {
        event DatabaseListEventHandler_t ListAdded;
        event DatabaseListEventHandler_t ListRenamed;
        event DatabaseListEventHandler_t ListDeleted;
        event DatabaseListMovedEventHandler_t ListMoved;
    }

    interface ListFolderEvents_t
    {
        event DatabaseListFolderEventHandler_t ListFolderAdded;
        event DatabaseListFolderEventHandler_t ListFolderRenamed;
        event DatabaseListFolderEventHandler_t ListFolderDeleted;
        event DatabaseListFolderMovedEventHandler_t ListFolderMoved;
    }
}
