/*
 * Keeps a flow panel of tag items in step with a list of tag pairs, with each pair shown by one
 * TagBoxItem_t. Add copies the panel's current Clickable and ReadOnly settings onto a new item and
 * hooks its two events. The panel then re-raises those events with the item's TagPair as sender,
 * so listeners get the data rather than the control. Set rebuilds the whole panel, Tags reads it
 * back sorted and de-duplicated by name, and Contains and Remove search the child controls
 * directly.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace NativeInterop
{
    /// <summary>
    /// Pairs an arbitrary value with the string name that the tag box shows, sorts on and matches
    /// against.
    /// </summary>
    class TagPair
    {
        public TagPair(object aFirst, string aSecond)
        {
            mFirst = aFirst;
            mSecond = aSecond;
        }

        public object First { get => mFirst; set => mFirst = value; }
        public string Second { get => mSecond; set => mSecond = value; }

        protected object mFirst;
        protected string mSecond;
    }
}
namespace bc
{
    class TagBox_t : FlowLayoutPanel
    {
#pragma warning disable 0067

        private bool mClickable;
        private bool mReadOnly;

        public event EventHandler TagClick;
        public event EventHandler RemoveClick;

        public TagBox_t()
        {
        }

        /// <summary>
        /// New items take the panel's settings here; later changes reach them through the Clickable
        /// and ReadOnly setters.
        /// </summary>
        public void Add(NativeInterop.TagPair aTag)
        {
            TagBoxItem_t item = new TagBoxItem_t(aTag);
            item.Clickable = mClickable;
            item.ReadOnly = mReadOnly;
            item.TagClick += new EventHandler(HandleTagClick);
            item.RemoveClick += new EventHandler(HandleRemoveClick);
            Controls.Add(item);
        }

        public void Clear()
        {
            // Items are collected first because Controls.Clear empties the collection, and each
            // one is disposed only after it has left the panel.
            List<TagBoxItem_t> items = new List<TagBoxItem_t>();
            foreach (TagBoxItem_t item in Controls)
            {
                // A new delegate built from the same method and target compares equal to the one
                // added, so this detaches the handler that Add attached.
                item.TagClick -= new EventHandler(HandleTagClick);
                item.RemoveClick -= new EventHandler(HandleRemoveClick);
                items.Add(item);
            }
            Controls.Clear();
            foreach (TagBoxItem_t item in items)
            {
                item.Dispose();
            }
        }

        public bool Contains(string aTagName)
        {
            foreach (TagBoxItem_t item in Controls)
            {
                // Names must match exactly and case-sensitively, so "Park" does not match "park".
                if (item.GetTag().Second == aTagName)
                {
                    return true;
                }
            }
            return false;
        }

        public void Remove(NativeInterop.TagPair aTag)
        {
            foreach (TagBoxItem_t item in Controls)
            {
                // TagPair defines no equality of its own, so only the very instance passed to Add
                // is found, not another pair with the same name.
                if (item.GetTag() == aTag)
                {
                    item.TagClick -= new EventHandler(HandleTagClick);
                    item.RemoveClick -= new EventHandler(HandleRemoveClick);
                    Controls.Remove(item);
                    // Leaving at once keeps the loop from going on over a collection it has just
                    // changed, and only the first match is removed.
                    break;
                }
            }
        }

        public void Set(IList<NativeInterop.TagPair> aListOfTag)
        {
            // Layout is suspended so the panel arranges itself once for the whole list instead of
            // once per added item.
            SuspendLayout();
            Clear();
            foreach (NativeInterop.TagPair tag in aListOfTag)
            {
                Add(tag);
            }
            ResumeLayout();
        }

        public IList<NativeInterop.TagPair> Tags
        {
            get
            {
                NativeInterop.TagPair tag;
                // Keyed by name, so the result comes back in name order and a repeated name keeps
                // only the first pair met; items "b", "a", "b" yield two pairs, "a" then "b".
                SortedList<string, NativeInterop.TagPair> tags = new SortedList<string, NativeInterop.TagPair>();
                foreach (TagBoxItem_t item in Controls)
                {
                    tag = item.GetTag();
                    if (!tags.ContainsKey(tag.Second))
                    {
                        tags.Add(tag.Second, tag);
                    }
                }
                return tags.Values;
            }
            set
            {
                Set(value);
            }
        }

        public bool Clickable
        {
            get
            {
                return (mClickable);
            }
            set
            {
                // Only a real change walks the items, so setting the same value again does
                // nothing.
                if (mClickable != value)
                {
                    mClickable = value;
                    foreach (TagBoxItem_t item in Controls)
                    {
                        item.Clickable = mClickable;
                    }
                }
            }
        }

        public bool ReadOnly
        {
            get
            {
                return (mReadOnly);
            }
            set
            {
                if (mReadOnly != value)
                {
                    mReadOnly = value;
                    foreach (TagBoxItem_t item in Controls)
                    {
                        item.ReadOnly = mReadOnly;
                    }
                }
            }
        }

        void HandleTagClick(object sender, EventArgs e)
        {
            TagBoxItem_t item = (TagBoxItem_t)sender;
            // The sender passed on is the TagPair, not the item, so handlers must cast it to
            // NativeInterop.TagPair.
            TagClick?.Invoke(item.GetTag(), e);
        }

        void HandleRemoveClick(object sender, EventArgs e)
        {
            TagBoxItem_t item = (TagBoxItem_t)sender;
            RemoveClick?.Invoke(item.GetTag(), e);
        }
#pragma warning restore 0067
    }
}
