/*
 * Stores a device's limits on routes, route points, waypoints, tracks and KML images as nullable
 * numbers, each null until set. It also keeps a list of allowed image extensions, each normalized
 * through Module1.NormalizeImageExtension before it is stored. The supported JNX versions are a
 * native list owned through a NativePointerHandle, and that handle is disposed when this object is
 * explicitly disposed.
 */
using System;
using System.Collections.Generic;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using geo;
using NativeInterop;
using Standard;

namespace bc
{
    internal class DeviceLimits_t : IDisposable
    {
        /// <summary>
        /// Every limit is a ulong?; null means no value has been assigned, not zero.
        /// </summary>
        protected ulong? mMaxRoutes;
        
        protected ulong? mMaxRoutePts;
        
        protected ulong? mMaxWaypoints;
        
        protected ulong? mMaxTracks;
        
        /// <summary>
        /// Owned by this object: Dispose(true) disposes it. readonly keeps it from being swapped
        /// after construction.
        /// </summary>
        protected readonly NativePointerHandle mSupportedJnxFileVersions;
        
        protected ulong? mMaxKmlImages;
        
        protected ulong? mMaxKmlImageFileSize;
        
        protected ulong? mMaxKmlImageResolution;
        
        protected List<string> mAllowedFileType;
        
        public ulong? MaxRoutes
        {
            get
            {
                return mMaxRoutes;
            }
            set
            {
                mMaxRoutes = value;
            }
        }
        
        public ulong? MaxRoutePts
        {
            get
            {
                return mMaxRoutePts;
            }
            set
            {
                mMaxRoutePts = value;
            }
        }
        
        public ulong? MaxWaypoints
        {
            get
            {
                return mMaxWaypoints;
            }
            set
            {
                mMaxWaypoints = value;
            }
        }
        
        public ulong? MaxTracks
        {
            get
            {
                return mMaxTracks;
            }
            set
            {
                mMaxTracks = value;
            }
        }
        
        public ulong? MaxKmlImages
        {
            get
            {
                return mMaxKmlImages;
            }
            set
            {
                mMaxKmlImages = value;
            }
        }
        
        public ulong? MaxKmlImageFileSize
        {
            get
            {
                return mMaxKmlImageFileSize;
            }
            set
            {
                mMaxKmlImageFileSize = value;
            }
        }
        
        public ulong? MaxKmlImageResolution
        {
            get
            {
                return mMaxKmlImageResolution;
            }
            set
            {
                mMaxKmlImageResolution = value;
            }
        }
        
        /// <summary>
        /// Returns the raw native pointer held by the handle. The list stays owned by
        /// mSupportedJnxFileVersions, not by the caller.
        /// </summary>
        public unsafe NativeVersionList* SupportedJnxFileVersions
        {
            get
            {
                return NativePointerHandle.op_PointerDereference(mSupportedJnxFileVersions);
            }
        }
        
        /// <summary>
        /// Returns the list itself rather than a copy, so changes made by callers affect this
        /// object.
        /// </summary>
        public List<string> AllowedFileType
        {
            get
            {
                return mAllowedFileType;
            }
        }
        
        /// <summary>
        /// Stores the normalized form of aExtension, not the text as given.
        /// </summary>
        private void AddAllowedKmlFileType(string aExtension)
        {
            mAllowedFileType.Add(Module1.NormalizeImageExtension(aExtension));
        }
        
        public void Placeholder()
        {
        }
        
        [HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Only explicit disposal touches the handle. On the finalizer path other managed
            // objects may already be finalized.
            if (disposing)
            {
                mSupportedJnxFileVersions.Dispose();
            }
        }
        
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }
        
    }
    
}
