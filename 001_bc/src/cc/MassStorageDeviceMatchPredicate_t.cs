/*
 * Create returns a predicate bound to a new instance's Match, so that instance and its mUniqueId
 * wrapper live as long as the delegate does. Dispose releases mUniqueId after the empty Destroy.
 */
using System;
using bc;
using win;
using clr;

namespace cc
{
   partial class MassStorageDeviceMatchPredicate_t : IDisposable
   {
   public readonly tr mUniqueId;
   public static unsafe Predicate<Device_t> Create(UniqueDeviceId_t* aUniqueId)
   {
   return new Predicate<Device_t>(new MassStorageDeviceMatchPredicate_t(aUniqueId).Match);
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
   mUniqueId.Dispose();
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
