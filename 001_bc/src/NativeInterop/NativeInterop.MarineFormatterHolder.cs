// Disable disposable checking for the opaque wrapper.
#pragma warning disable IDISP002 // Dispose member
#pragma warning disable IDISP003 // Call Dispose on field
#pragma warning disable IDISP004 // Don't ignore created IDisposable
#pragma warning disable IDISP005 // Return created IDisposable from method
#pragma warning disable IDISP006 // Implement IDisposable
#pragma warning disable IDISP007 // Don't dispose injected
#pragma warning disable IDISP008 // Don't assign member with injected and created disposables
#pragma warning disable IDISP009 // Add IsDisposed
#pragma warning disable IDISP010 // dispose method in wrong form

using System;
using bc;

namespace NativeInterop
   {
   internal partial class MarineFormatterHolder : IDisposable
      {
      /// <summary>
      /// Formatter currently held; it is replaced or disposed only through Reset.
      /// </summary>
      private bc.MarineLineFormatter_t mHandle ;

      public MarineFormatterHolder() : base()
         {}

      /// <summary>
      /// Stores aHandle as the current formatter. The previous one is disposed first unless it is
      /// null or the same instance, so passing the held handle again keeps it alive.
      /// </summary>
      public void Reset( bc.MarineLineFormatter_t aHandle )
         {
         bc.MarineLineFormatter_t lDisposing = this.mHandle ;

         if ( aHandle != lDisposing && lDisposing != null )
            lDisposing.Dispose() ;

         this.mHandle = aHandle ;
         }

      public void Reset()
         {
         // For a class type, default is null, so this disposes the held formatter and leaves the
         // holder empty.
         this.Reset( default(bc.MarineLineFormatter_t) ) ;
         }

      protected virtual void Dispose( bool aDisposing )
         {
         if ( aDisposing )
            { this.DisposeManagedResources() ; }
         else
            { this.ReleaseUnmanagedResources() ; }
         }

      public void Dispose()
         {
         Dispose( true ) ;
         System.GC.SuppressFinalize( this ) ;
         }
      }
   }
