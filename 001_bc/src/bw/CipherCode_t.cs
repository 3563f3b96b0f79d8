using System;
using clr;
using std;

namespace bw
{
   class CipherCode_t : IDisposable
   {
   private readonly arx mCode;
   /// <summary>
   /// Keeps its own copy of the code, so aCode need only be valid during this call.
   /// </summary>
   public unsafe CipherCode_t(Standard.NativeString* aCode)
   {
   mCode = new arx();
   Module1.AssignSubstring(arx.op_PointerDereference(mCode), aCode, 0, uint.MaxValue);
   }
   public unsafe Standard.NativeString* Code()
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
