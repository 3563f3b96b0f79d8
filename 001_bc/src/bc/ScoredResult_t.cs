/*
 * Keeps one finder result for list display. The native result is shared through a counted handle,
 * and its name, type label and distance text are read once at construction and reused by the text
 * methods. Score and GetFindResult go back to the native result on every call, and Dispose
 * releases the handle.
 */
using NativeGlobals = Module1;
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Text;

namespace bc
{
   internal class ScoredResult_t : IDisposable
   {
      private readonly NativeInterop.ScoredResultHandle mFindResult;
      private string mDistanceString;
      private string mTypeName;
      private string mDisplayName;

      /// <summary>
      /// Shares the native result (its count is raised) and keeps its list texts, since the
      /// finder hands the result in for the call only.
      /// </summary>
      public unsafe ScoredResult_t(fnd.ScoredResult_t* aResult)
      {
         // The handle reads the result pointer through &aResult, so that address only needs to be
         // valid for this call.
         mFindResult = new NativeInterop.ScoredResultHandle((App.Core.NativeBsp*)&aResult);
         mDisplayName = NativeGlobals.GetResultName((fnd.ResultIntf_t*)aResult);
         mTypeName = NativeGlobals.GetResultLabel((fnd.ResultIntf_t*)aResult);
         mDistanceString = NativeGlobals.GetResultDistanceString((fnd.ResultIntf_t*)aResult);
      }

      public unsafe fnd.ScoredResult_t * GetFindResult()
      {
         return NativeInterop.ScoredResultHandle.op_PointerDereference(mFindResult);
      }

      public unsafe int Score
      {
         // Read fresh from the native result each time, unlike the cached texts.
         get { return NativeGlobals.GetScore(mFindResult.op_MemberSelection()); }
      }

      /// <summary>
      /// With name "Pier", distance "3 km" and type "Park" this gives "Pier 3 km (Park)". An empty
      /// or null type drops the bracketed part, but the space before the distance is always
      /// written.
      /// </summary>
      public override string ToString()
      {
         StringBuilder sb = new StringBuilder();
         sb.Append(mDisplayName);
         sb.Append(" ");
         sb.Append(mDistanceString);
         if (!string.IsNullOrEmpty(mTypeName))
         {
            sb.Append(" (");
            sb.Append(mTypeName);
            sb.Append(")");
         }
         return sb.ToString();
      }

      public virtual string
      ToStringNoDistance()
      {
         StringBuilder sb = new StringBuilder();
         sb.Append(mDisplayName);

         if (!string.IsNullOrEmpty(mTypeName))
         {
            sb.Append(" (");
            sb.Append(mTypeName);
            sb.Append(")");
         }
         return sb.ToString();
      }

      public virtual string DistanceString() { return mDistanceString; }
      public virtual string DisplayName() { return mDisplayName; }
      public virtual string TypeName() { return mTypeName; }
      public void Flush()
      {
      }

      [HandleProcessCorruptedStateExceptions]
      protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
      {
         // Only the explicit path releases the handle; a finalizer call does nothing here.
         if (disposing)
         {
            try
            {
               
            }
            finally
            {
               mFindResult.Dispose();
            }
         }
      }

      public void
      Dispose()
      {
         Dispose(true);
         GC.SuppressFinalize(this);
      }
   }
}
