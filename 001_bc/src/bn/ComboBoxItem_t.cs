namespace bn
{
    /// <summary>
    /// A display/data pair for a list shown in a ComboBox
    /// </summary>
    class ComboBoxItem_t
    {
        /// <summary>
        /// Public and settable. The text shown is read from the list each time.
        /// </summary>
        public bc.ListTag_t mList;

        public ComboBoxItem_t(bc.ListTag_t aList)
        {
            mList = aList;
        }

        /// <summary>
        /// The combo box calls this for the display text, and it throws if mList is null.
        /// </summary>
        public override string ToString()
        {
            return mList.Name;
        }

    }

}
