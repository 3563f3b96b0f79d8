/*
 * A combo box entry that pairs display text with an optional image and a free tag object.
 * Constructors set missing text to string.Empty and a missing image or tag to null. ToString
 * returns the text, which a ComboBox shows when no display member is set.
 */
using System;
using System.Drawing;
using System.Runtime.InteropServices;

namespace bc
{
    /// <summary>
    /// Serialization takes in the text, image and tag fields, so anything stored in Tag must be
    /// serializable too when an item is serialized.
    /// </summary>
    [Serializable]
    internal class IconComboBoxItem_t : IDisposable
    {
        private string mString;

        private Image mImage;

        private object mTag;

        public IconComboBoxItem_t(string aString, Image aImage)
        {
            this.mString = aString;
            this.mImage = aImage;
            this.mTag = null;
        }

        public IconComboBoxItem_t(Image aImage)
        {
            this.mString = string.Empty;
            this.mImage = aImage;
            this.mTag = null;
        }

        public IconComboBoxItem_t(string aString)
        {
            this.mString = aString;
            this.mImage = null;
            this.mTag = null;
        }

        public IconComboBoxItem_t()
        {
            this.mString = string.Empty;
            this.mImage = null;
            this.mTag = null;
        }

        private void DisposeManaged()
        {
        }

        public override string ToString()
        {
            // Returns null when a constructor or ItemString was given null; no check is made.
            return this.mString;
        }

        public string ItemString
        {
            get
            {
                return this.mString;
            }
            set
            {
                this.mString = value;
            }
        }

        public Image ItemImage
        {
            get
            {
                return this.mImage;
            }
            set
            {
                this.mImage = value;
            }
        }

        public object Tag
        {
            get
            {
                return this.mTag;
            }
            set
            {
                this.mTag = value;
            }
        }

        /// <summary>
        /// Nothing is released here; the image is only referenced, so whoever supplied it keeps
        /// responsibility for it.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                this.DisposeManaged();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }
    }
}
