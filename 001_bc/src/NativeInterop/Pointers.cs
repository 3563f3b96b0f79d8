/*
 * Wraps raw native memory in disposable managed objects. NativeLongPointer and
 * NativeRouteTrailPointer each own at most one heap block, which stays null while the value is
 * "unknown". Copying into an object that already holds a block overwrites that block in place;
 * copying into an empty one allocates a new block. Neither object ever shares the other's block.
 * Dispose frees the block through MakeUnknown. NativeRouteIdHandle holds a RouteId_t pointer and
 * releases it by one path when disposed and by another when finalized.
 */
using System;

namespace NativeInterop {

  internal class NativeLongPointer : IDisposable {

    /// <summary>
    /// Null means "unknown"; otherwise it points to an 8-byte block from Module1.@new that this
    /// object frees in MakeUnknown.
    /// </summary>
    private unsafe long*                          mValue;

    public unsafe NativeLongPointer() {
      mValue = null;
    }

    /// <summary>
    /// A copy with its own storage, so the two never share the value.
    /// </summary>
    public unsafe NativeLongPointer(NativeLongPointer rhs) {
      mValue = null;
      Assign(rhs);
    }

    /// <summary>
    /// Assignment operator
    /// </summary>
    public NativeLongPointer op_Assign(NativeLongPointer rhs) {
      Assign(rhs);
      return this;
    }

    /// <summary>
    /// Holding storage already, the method copies into it; otherwise it allocates 8 bytes first. If
    /// the allocation returns null, mValue stays null and IsKnown keeps reporting false.
    /// </summary>
    public unsafe void Value(long* aValue) {
      if (mValue != null) {
        *mValue = *aValue;
      } else {
        long* lValue = (long*)Module1.@new(8u);
        if (lValue != null) {
          *lValue = *aValue;
        }
        mValue = lValue;
      }
    }

    public unsafe bool IsKnown() {
      return mValue != null;
    }

    public unsafe void MakeUnknown() {
      Module1.delete(mValue);
      mValue = null;
    }

    /// <summary>
    /// Skips self-copy. A source holding no value makes this one unknown too, so after the call
    /// both sides agree on IsKnown.
    /// </summary>
    private unsafe void Assign(NativeLongPointer rhs) {
      if ((object)this != (object)rhs) {
        if (rhs.mValue != null) {
          Value(rhs.mValue);
        } else {
          MakeUnknown();
        }
      }
    }

    /// <summary>
    /// There is no finalizer, so this runs only from Dispose, and only then is the native block
    /// freed.
    /// </summary>
    protected virtual void Dispose(bool aDisposing) {
      if (aDisposing) {
        MakeUnknown();
      }
    }

    /// <summary>
    /// Cleanup
    /// </summary>
    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }

  // ----------------------------------------------------------------------------

  internal partial class NativeRouteTrailPointer : IDisposable {

    private unsafe gdb.RouteTrail_t*              mValue;

    public unsafe NativeRouteTrailPointer() {
      mValue = null;
    }

    /// <summary>
    /// A copy with its own trail, so the two never share the value.
    /// </summary>
    public unsafe NativeRouteTrailPointer(NativeRouteTrailPointer rhs) {
      mValue = null;
      Assign(rhs);
    }

    /// <summary>
    /// Assignment operator
    /// </summary>
    public NativeRouteTrailPointer op_Assign(NativeRouteTrailPointer rhs) {
      Assign(rhs);
      return this;
    }

    /// <summary>
    /// With an existing trail, the method updates it field by field: the string at byte offset 8
    /// and the ints at offsets 32 and 36 of the 40-byte block. Otherwise it builds a fresh copy.
    /// </summary>
    public unsafe void Value(gdb.RouteTrail_t* aValue) {
      if (mValue != null) {
        gdb.RouteTrail_t* lTarget = mValue;
        Module1.AssignStringIfDifferent(
          (Standard.NativeString*)((byte*)lTarget + 8),
          (Standard.NativeString*)((byte*)aValue + 8));
        *(int*)((byte*)lTarget + 32) = *(int*)((byte*)aValue + 32);
        *(int*)((byte*)lTarget + 36) = *(int*)((byte*)aValue + 36);
      } else {
        gdb.RouteTrail_t* lValue = (gdb.RouteTrail_t*)Module1.@new(40u);
        gdb.RouteTrail_t* lCopy = null;
        // If CopyRouteTrail throws, lConstructed stays false and the finally frees the raw 40-byte
        // block. The exception then propagates with mValue unchanged.
        bool lConstructed = false;
        try {
          if (lValue != null) {
            lCopy = Module1.CopyRouteTrail(lValue, aValue);
          }
          lConstructed = true;
        } finally {
          if (!lConstructed) {
            Module1.delete(lValue);
          }
        }
        // lCopy stays null when @new returned null, leaving the value unknown.
        mValue = lCopy;
      }
    }

    public unsafe bool IsKnown() {
      return mValue != null;
    }

    /// <summary>
    /// Two known trails compare by content. Otherwise the result is true only when both are
    /// unknown, e.g. known versus unknown gives false.
    /// </summary>
    public unsafe bool Equals(NativeRouteTrailPointer rhs) {
      if (mValue != null && rhs.mValue != null) {
        gdb.RouteTrail_t* lRhsValue = rhs.Value();
        return Module1.RouteTrailEquals(Value(), lRhsValue);
      }
      return (mValue != null) == (rhs.mValue != null);
    }

    private unsafe void Assign(NativeRouteTrailPointer rhs) {
      if ((object)this != (object)rhs) {
        if (rhs.mValue != null) {
          Value(rhs.mValue);
        } else {
          MakeUnknown();
        }
      }
    }

    protected virtual void Dispose(bool aDisposing) {
      if (aDisposing) {
        MakeUnknown();
      }
    }

    /// <summary>
    /// Cleanup
    /// </summary>
    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }

  /// <summary>
  /// Smart pointer
  /// </summary>
  internal partial class NativeRouteIdHandle : IDisposable {

    /// <summary>
    /// Finalized pointer
    /// </summary>
    private static unsafe void*                   mcFinalizedPtr;

    /// <summary>
    /// Underlying pointer
    /// </summary>
    private unsafe gdb.RouteId_t*                 mPtr;

    /// <summary>
    /// Set once, before first use of the type, to a value that differs from null.
    /// </summary>
    static unsafe NativeRouteIdHandle() {
      mcFinalizedPtr = (void*)new IntPtr(-1);
    }

    /// <summary>
    /// ctor
    /// </summary>
    public unsafe NativeRouteIdHandle() {
      mPtr = null;
    }

    public unsafe NativeRouteIdHandle(gdb.RouteId_t* p) {
      mPtr = p;
    }

    /// <summary>
    /// Finalization takes the ReleaseOnFinalize path. An explicit Dispose takes ReleaseOnDispose
    /// and suppresses this finalizer, so only one of the two runs.
    /// </summary>
    ~NativeRouteIdHandle() {
      Dispose(false);
    }

    protected virtual void Dispose(bool aDisposing) {
      if (aDisposing) {
        ReleaseOnDispose();
      } else {
        ReleaseOnFinalize();
      }
    }

    /// <summary>
    /// Cleanup
    /// </summary>
    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    /// <summary>
    /// Resets this smart pointer
    /// </summary>
    public unsafe void Reset() {
      Reset(null);
    }

    /// <summary>
    /// operator !
    /// </summary>
    public static unsafe bool operator !(NativeRouteIdHandle aHandle) {
      // True when no pointer is held.
      return aHandle.mPtr == null;
    }

    /// <summary>
    /// Safe bool conversion
    /// </summary>
    public static unsafe implicit operator string(NativeRouteIdHandle aHandle) {
      // Returns one of two markers, depending on whether a pointer is held.
      return (aHandle.mPtr != null) ? msclr._detail_class._safe_true : msclr._detail_class._safe_false;
    }
  }
}
