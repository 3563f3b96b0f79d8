#region Using directives

using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

using NativeInterop;

using poi;

#endregion

namespace ba
	{
	/// <summary>
	/// Wrapper around <see cref="GpiFileManagerItem_t"/> objects.
	/// </summary>
	internal class GpiFileTag_t : IDisposable
		{
		readonly ItemHandle mGpiFileItem;
		/// <summary>The tag holds its own reference to the file item until it is disposed.</summary>
		public unsafe GpiFileTag_t (App.Core.GpiFileItem * aGpiFileItem)
			{
			mGpiFileItem = new ItemHandle(aGpiFileItem);
			}
		public unsafe GpiFileManagerItem_t * GpiFileItem ()
			{
			// The returned pointer stays valid only until this wrapper is disposed.
			return(ItemHandle.op_PointerDereference(mGpiFileItem));
			}
		public void Placeholder ()
			{
			}
		[HandleProcessCorruptedStateExceptions]
		protected virtual void Dispose (	[MarshalAs			(UnmanagedType.U1)]
													bool disposing)
			{
			// Only explicit disposal releases the item; finalization releases nothing.
			if (disposing)
				{
				// The release sits in a finally block so a thread abort cannot interrupt it.
				try
					{
					}
				finally
					{
					((IDisposable)mGpiFileItem).Dispose();
					}
				}
			}
		public void Dispose ()
			{
			Dispose(true);
			GC.SuppressFinalize(this);
			}
		}
	}
