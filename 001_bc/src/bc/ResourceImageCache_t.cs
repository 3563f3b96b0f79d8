/*
 * Owns images kept under string keys and disposes every one when the cache is disposed.
 */
using System;
using System.Windows.Forms;
using System.Resources;
using System.Collections.Generic;
using System.Drawing;
using Microsoft.VisualBasic;

namespace bc
{
	internal partial class ResourceImageCache_t : IDisposable
	{
		private Dictionary<string, Image> mImages = new Dictionary<string, Image>();

		private void ReleaseImages()
		{
			foreach (Image image in mImages.Values)
			{
				image.Dispose();
			}
			// Emptying the dictionary lets a second Dispose run without touching images that were
			// already released.
			mImages.Clear();
		}

		#region IDisposable Members

		protected virtual void Dispose(bool aDisposing)
		{
			if (aDisposing)
			{
				ReleaseImages();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}
		#endregion
	}//ResourceImageCache_t
}
