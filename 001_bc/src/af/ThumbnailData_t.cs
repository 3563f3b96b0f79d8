/*
 * Owns a thumbnail and a waypoint id through the asp and alb wrappers, and hands out their raw
 * pointers through GetThumbnail and GetId.
 */
using System;
using clr;
using gdb;

namespace af
{
   class ThumbnailData_t : IDisposable
   {
   private readonly asp mThumbnail;
   private readonly alb mId;
   private string mPhotoPath;
   public string PhotoPath
   {
   get {
      return mPhotoPath;
      }
   }
   public unsafe WaypointId_t* GetId()
   {
   return mId.Get();
   }
   public unsafe Thumbnail_t* GetThumbnail()
   {
   return mThumbnail.Get();
   }
   private unsafe void Destroy()
   {
   mThumbnail.Reset((Thumbnail_t*)0);
   mId.Reset((WaypointId_t*)0);
   }
   /// <summary>
   /// First resets both wrappers to a null pointer, then disposes mId and then mThumbnail; the
   /// nested finally blocks let mThumbnail be disposed even if an earlier step throws.
   /// </summary>
   protected virtual void Dispose(bool aDisposing)
   {
   if (aDisposing)
      {
   try
      {
   Destroy();
      }
   finally
      {
   try
         {
         mId.Dispose();
         }
      finally
         {
      try
            {
            mThumbnail.Dispose();
            }
         finally
            {
            }
         }
      }
      }
   }
   
   public void Dispose()
   {
   Dispose(true);
   GC.SuppressFinalize(this);
   }
   }
}
