/*
 * A serializable per-product record of supported point and area feature codes, with a version and
 * flags for recreation and successful creation. Each product's cache lives at its own file inside
 * one shared cache directory.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using System.Management;
using System.Windows.Forms;
using System.IO;
using geo;
namespace bc
{
	[Serializable]
	internal class ProductDataCache_t
	{
		private List<uint> mSupportedPointFeatures;
		private List<uint> mSupportedAreaFeatures;
		private bool mWasRecreated;
		private bool mSuccessfulCreation;
		private uint mProductId;
		
		private int mVersion;
		private static readonly string mCachePath;

		public static string Filename(uint aProductId)
		{
		    // For example, product 42 maps to mdcache42.bin inside mCachePath.
		    return Path.Combine(mCachePath, string.Format("mdcache{0}.bin", aProductId));
		}

		public bool InternallyValid
		{
		    [return: MarshalAs(UnmanagedType.U1)]
		    get
		    {
		        // The && short-circuits, so a null list makes the result false before Count or
		        // Capacity is read.
		        return mSupportedAreaFeatures != null &&
		            mSupportedPointFeatures != null &&
		            mSupportedAreaFeatures.Count <= mSupportedAreaFeatures.Capacity &&
		            mSupportedPointFeatures.Count <= mSupportedPointFeatures.Capacity;
		    }
		}

		/// <summary>
		/// Returns the stored list itself, so a caller's edits change this cache.
		/// </summary>
		public List<uint> PointFeatures
		{
		    get
		    {
		        return mSupportedPointFeatures;
		    }
		}

		public List<uint> AreaFeatures
		{
		    get
		    {
		        return mSupportedAreaFeatures;
		    }
		}

		/// <summary>
		/// Has a public setter, so code outside this class can set or clear the recreation flag.
		/// </summary>
		public bool WasRecreated
		{
		    [return: MarshalAs(UnmanagedType.U1)]
		    get
		    {
		        return mWasRecreated;
		    }
		    [param: MarshalAs(UnmanagedType.U1)]
		    set
		    {
		        mWasRecreated = value;
		    }
		}

		public int Version
		{
		    get
		    {
		        return mVersion;
		    }
		}
	}
}
