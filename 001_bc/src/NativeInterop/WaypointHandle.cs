/*
 * Holds one native waypoint id pointer, which may be null, and lets callers test, clear or release
 * it. Disposal sends explicit calls to DestructorCore and finalizer calls to FinalizerCore, and
 * GC.SuppressFinalize stops the second path once the first has run.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace NativeInterop
{
   internal partial class WaypointHandle : IDisposable
   {
      /// <summary>
      /// Shared by every instance; the static constructor sets it once, before any instance exists.
      /// </summary>
      private static unsafe void *   mcFinalizedPtr;
      private unsafe gdb.WaypointId_t *   mPtr;

      public unsafe
      WaypointHandle(gdb.WaypointId_t *  p)
      {
         mPtr = p;
      }

      public unsafe
      WaypointHandle()
      {
         mPtr = null;
      }

      static unsafe
      WaypointHandle()
      {
         mcFinalizedPtr = (void *)(-1);
      }

      /// <summary>
      /// Returns one of two fixed strings rather than a bool, chosen only by whether the pointer is
      /// null.
      /// </summary>
      public unsafe string
      ToSafeBool()
      {
         string result;
         if (mPtr != null)
         {
            result = msclr._detail_class._safe_true;
         }
         else
         {
            result = msclr._detail_class._safe_false;
         }
         return result;
      }

      [HandleProcessCorruptedStateExceptions]
      protected virtual void
      Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
      {
         if (disposing)
         {
            this.DestructorCore();
         }
         else
         {
            this.FinalizerCore();
         }
      }

      public void
      Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }

      public unsafe void
      Reset()
      {
         Reset(null);
      }

      [return: MarshalAs(UnmanagedType.U1)]
      public unsafe bool
      IsNull()
      {
         return mPtr == null;
      }
   }
}
