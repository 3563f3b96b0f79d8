/*
 * Owns a GpiFileManagerItem_t through a bon wrapper and hands out its native pointer. Dispose
 * releases the wrapper after the empty Destroy step.
 */
using System;
using clr;
using poi;

namespace bu
{
   class GpiFileTag_t : IDisposable
   {
   private readonly bon mGpiFileItem;
   public unsafe GpiFileManagerItem_t* GpiFileItem()
   {
   return bon.op_PointerDereference(mGpiFileItem);
   }
   public void Destroy()
   {
   }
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
   mGpiFileItem.Dispose();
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
