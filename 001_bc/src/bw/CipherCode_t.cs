using System;
using clr;
using std;

namespace bw
{
   class CipherCode_t : IDisposable
   {
   private readonly arx mCode;
   public unsafe ha* Code()
   {
   return arx.op_PointerDereference(mCode);
   }
   public void Destroy()
   {
   }
   /// <summary>
   /// mCode is disposed in a finally, so it is released even if Destroy throws.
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
   mCode.Dispose();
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
