using System.Windows.Forms;
using NativeInterop;

namespace bc
{
    partial class FilesListView_t
    {
        private partial class ItemImageTag_t
        {
            /// <summary>
            /// A row with no image yet; the caller sets one from the file-type icons.
            /// </summary>
            public ItemImageTag_t(ListViewItem aItem)
            {
                mItem = aItem;
                mImage = new IconData();
            }

            /// <summary>
            /// A row that takes the thumbnail over from aImage, which is left empty.
            /// </summary>
            public ItemImageTag_t(ListViewItem aItem, IconData aImage)
            {
                mItem = aItem;
                mImage = new IconData(aImage);
            }

            /// <summary>
            /// The row leaves the tag when the tag is disposed.
            /// </summary>
            private void DisposeItem()
            {
                mItem = null;
            }
        }
    }
}
