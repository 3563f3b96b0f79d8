/*
 * Two wrapper classes, each owning one native pointer that starts out null. Both follow the
 * dispose pattern: an explicit Dispose calls Destruct, while the non-disposing path calls
 * FinalizePointer instead. MarkerStyle hands ownership on through Release and its copy
 * constructor, so only one wrapper holds a given pointer at a time.
 */
using System;

namespace NativeInterop
{
  internal unsafe partial class NativeIntPointer : IDisposable
  {
    private static void* mcFinalizedPtr;
    private int* mPtr;

    static NativeIntPointer()
    {
      mcFinalizedPtr = (void*)(-1);
    }

    public NativeIntPointer()
    {
      mPtr = null;
    }

    /// <summary>
    /// True only while a pointer is held, so callers can test the wrapper directly in an if.
    /// </summary>
    public static implicit operator bool(NativeIntPointer aPointer)
    {
      return aPointer.mPtr != null;
    }

    protected virtual void Dispose(Boolean aDisposing)
    {
      if (aDisposing)
      {
        Destruct();
      }
      else
      {
        FinalizePointer();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      // Suppressing finalization stops a later finalizer run from reaching FinalizePointer on an
      // object whose pointer Destruct has already handled.
      GC.SuppressFinalize(this);
    }

    public void Reset()
    {
      Reset(null);
    }
  }

  internal unsafe partial class MarkerStyle : IDisposable
  {
    private static void* mcFinalizedPtr;
    private gdi.DibSection_t* mPtr;

    protected virtual void Dispose(Boolean aDisposing)
    {
      if (aDisposing)
      {
        Destruct();
      }
      else
      {
        FinalizePointer();
      }
    }

    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
    }

    static MarkerStyle()
    {
      mcFinalizedPtr = (void*)(-1);
    }

    public MarkerStyle()
    {
      mPtr = null;
    }

    public MarkerStyle(gdi.DibSection_t* p)
    {
      mPtr = p;
    }

    public void Reset()
    {
      Reset(null);
    }

    /// <summary>
    /// Takes the pointer from rhs and leaves rhs empty, so exactly one wrapper owns it afterwards.
    /// </summary>
    public MarkerStyle(MarkerStyle rhs)
    {
      mPtr = rhs.Release();
    }

    /// <summary>
    /// Returns the pointer and clears the field, so this wrapper no longer owns or cleans it up.
    /// </summary>
    public gdi.DibSection_t* Release()
    {
      gdi.DibSection_t* p = mPtr;
      mPtr = null;
      return p;
    }
  }
}
