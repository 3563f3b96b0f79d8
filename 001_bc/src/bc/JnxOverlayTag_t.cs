using System;
using System.Collections.Generic;
using Cli.Infrastructure;
using gdb;
using NativeInterop;

namespace bc
{
	/// <summary>
	/// The managed face of a BirdsEye (JNX) overlay of the selected group's database, shared by
	/// every list, page and tool that shows it: one tag an overlay, found by its id or key.
	/// </summary>
	internal partial class JnxOverlayTag_t : Named_t, IDisposable
	{
		private static Dictionary<string, JnxOverlayTag_t> mTagMap;

		static JnxOverlayTag_t()
		{
			mTagMap = new Dictionary<string, JnxOverlayTag_t>();
		}

		/// <summary>
		/// The shared tag of the overlay whose id names it, made and kept in the map on first use.
		/// Null when the selected group's database holds no such overlay.
		/// </summary>
		public static unsafe JnxOverlayTag_t Overlay(JnxOverlayDataId_t* aId)
		{
			string key = Module1.ToManagedString((Standard.NativeString*)((byte*)aId + 28));
			JnxOverlayTag_t tag;
			if (!mTagMap.TryGetValue(key, out tag))
			{
				JnxOverlayData_t* overlay = Module1.FindJnxOverlayData(Module1.GetSelection().DisplayDatabase(), aId);
				if (overlay == null) return null;
				tag = new JnxOverlayTag_t(aId, overlay);
				mTagMap[key] = tag;
			}
			return tag;
		}

		public static unsafe JnxOverlayTag_t Overlay(string aKey)
		{
			JnxOverlayTag_t tag;
			if (mTagMap.TryGetValue(aKey, out tag)) return tag;
			JnxOverlayDataId_t* id = Module1.FindJnxOverlayDataId(Module1.GetSelection().DisplayDatabase(), aKey);
			return id == null ? null : Overlay(id);
		}

		private unsafe JnxOverlayTag_t(JnxOverlayDataId_t* aId, JnxOverlayData_t* aOverlay)
		{
			mId = new JnxOverlayDataIdHandle(aId);
			mName = Module1.ToManagedString((Standard.NativeString*)((byte*)aId + 28));
			Load(aId, aOverlay);
		}

		/// <summary>
		/// The native side sets the values through the properties while mReceivingUpdate holds, so
		/// they are not taken for edits to save.
		/// </summary>
		private unsafe void Load(JnxOverlayDataId_t* aId, JnxOverlayData_t* aOverlay)
		{
			mReceivingUpdate = true;
			try
			{
				Module1.LoadJnxOverlayTag(this, aId, aOverlay);
			}
			finally
			{
				mReceivingUpdate = false;
			}
		}

		/// <summary>
		/// An edit made here is written back to the native overlay; values being loaded are not.
		/// </summary>
		private unsafe void SaveInternal()
		{
			if (!mReceivingUpdate)
			{
				Module1.SaveJnxOverlayTag(this, Id);
			}
		}

		public static unsafe void HandleJnxOverlayDataUpdate(JnxOverlayDataId_t* aId, JnxOverlayData_t* aOverlay)
		{
			JnxOverlayTag_t tag;
			if (mTagMap.TryGetValue(Module1.ToManagedString((Standard.NativeString*)((byte*)aId + 28)), out tag))
			{
				tag.Load(aId, aOverlay);
			}
		}

		public static void Flush()
		{
			Collections.Erase<string, JnxOverlayTag_t>(mTagMap);
		}

		public unsafe JnxOverlayDataId_t* Id
		{
			get { return JnxOverlayDataIdHandle.op_PointerDereference(mId); }
		}

		public override string Name
		{
			get { return mName; }
			set
			{
				string text = value.Trim();
				if (mName.Trim() != text)
				{
					mName = text;
					SaveInternal();
					raise_NameChanged(this, EventArgs.Empty);
				}
			}
		}

		/// <summary>
		/// Equal values are ignored, so the overlay is saved and DrawOrderChanged raised only on a
		/// real change.
		/// </summary>
		public int DrawOrder
		{
			get { return mDrawOrder; }
			set
			{
				if (mDrawOrder != value)
				{
					mDrawOrder = value;
					SaveInternal();
					var vHandler = DrawOrderChanged;
					if (vHandler != null)
					{
						vHandler(this, EventArgs.Empty);
					}
				}
			}
		}

		public event EventHandler DrawOrderChanged;
		public event EventHandler DownloadChanged;
		public event EventHandler UnlockStatusChanged;

		public void Dispose()
		{
			DrawOrderChanged = null;
			DownloadChanged = null;
			UnlockStatusChanged = null;
			mId.Dispose();
			GC.SuppressFinalize(this);
		}

		private readonly JnxOverlayDataIdHandle mId;
		private string mName;
		private bool mReceivingUpdate;
		private int mDrawOrder;
	}
}
