/*
 * Holds a counted reference to a native scored result: construction reads the pointer and raises
 * its count, and disposal runs DestructorCore on an explicit call or FinalizerCore otherwise.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;

namespace NativeInterop
{
   internal partial class ScoredResultHandle : IDisposable
   {
      private unsafe fnd.ScoredResult_t *   mPtr;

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

      public unsafe
      ScoredResultHandle(App.Core.NativeBsp *  p)
      {
         // p is the address of a pointer, not the result itself; callers pass &aResult.
         mPtr = *(fnd.ScoredResult_t **)p;
         this.Init();
      }

      private unsafe void
      Init()
      {
         if (mPtr != null)
         {
            ((App.Core.RefCounter_t*)mPtr)->refs++;
         }
      }
   }
}
