/*
 * Create builds an instance from a unique device id and hands back its Match method as a Predicate
 * over Device_t; disposing the instance releases the id handle it holds.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Security;
using bc;
using NativeInterop;
using win;

namespace cn {
  internal partial class MassStorageDeviceMatchPredicate_t : IDisposable {
    public static unsafe Predicate<Device_t> Create(UniqueDeviceId_t* aUniqueId) {
      return new MassStorageDeviceMatchPredicate_t(aUniqueId).Match;
    }

    public readonly UniqueDeviceIdHandle mUniqueId;

    public void Reset() {
    }

    [HandleProcessCorruptedStateExceptions]
    protected virtual void Dispose(bool Disposing) {
      if (Disposing) {
        try {
          // The finally block still runs after this return, so mUniqueId is disposed whenever
          // Disposing is true.
          return;
        } finally {
          ((IDisposable)mUniqueId).Dispose();
        }
      }
    }

    public void Dispose() {
      Dispose(true);
      GC.SuppressFinalize(this);
    }
  }
}
