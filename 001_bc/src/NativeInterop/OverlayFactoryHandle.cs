/*
 * Wraps native pointers of eight unmanaged types in disposable managed classes that all follow one
 * pattern. Each class keeps its pointer in mPtr, sets its own static sentinel once in a static
 * constructor, and sends release through Dispose(bool). Calling Dispose() takes the
 * ReleaseOnDispose branch and then suppresses finalization, while a false argument takes the
 * ReleaseOnFinalize branch. Reset() passes a null argument to a Reset overload of the same class.
 * Some classes adopt a pointer given to the constructor, and others start with a null mPtr.
 */
#nullable enable
//============================================================================
//
//                          OverlayFactoryHandle.cs
//============================================================================
using System;

//============================================================================
namespace NativeInterop
//============================================================================
{
    unsafe internal partial class OverlayFactoryHandle : System.IDisposable
    {
        /// <summary>
        /// Static, so a single value is shared by every instance of this class; it is set to the
        /// pointer value made by casting -1, which differs from null.
        /// </summary>
        private static void* mcFinalizedPtr;
        /// <summary>
        /// The wrapped native object, stored exactly as the constructor received it, so it is null
        /// if the caller passed null.
        /// </summary>
        private gcs.OverlayFactory_t* mPtr;

        static OverlayFactoryHandle()
        {
            // Runs once, before the first instance is created or any static member is used, so the
            // sentinel is in place before any instance method runs.
            mcFinalizedPtr = (void*)(-1);
        }

        /// <summary>
        /// Adopts the caller's pointer as is, with no null check and no copy of the object it
        /// points to.
        /// </summary>
        public OverlayFactoryHandle(gcs.OverlayFactory_t* p)
        {
            mPtr = p;
        }

        /// <summary>
        /// This attribute lets catch blocks in the method handle corrupted-state exceptions, such
        /// as access violations, on .NET Framework; newer .NET runtimes ignore it.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool A_0)
        {
            // A_0 is true when the call comes from Dispose() below; a false argument selects the
            // other release routine instead.
            if (A_0)
            {
                ReleaseOnDispose();
            }
            else
                ReleaseOnFinalize();
        }
        public void Dispose()
        {
            Dispose(true);
            // Tells the garbage collector not to finalize this object, so the false branch of
            // Dispose(bool) is not reached later for a handle that was already released.
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Shorthand that passes null to the one-argument Reset overload.
        /// </summary>
        public void Reset()
        {
            Reset(null);
        }
    };

    unsafe internal partial class OverlayFactoryClientHandle : System.IDisposable
    {
        /// <summary>
        /// Same shape as OverlayFactoryHandle, but its sentinel is a separate static field
        /// belonging to this class alone.
        /// </summary>
        private static void* mcFinalizedPtr;
        private bc.OverlayFactoryClient_t* mPtr;

        static OverlayFactoryClientHandle()
        {
            mcFinalizedPtr = (void*)(-1);
        }

        public OverlayFactoryClientHandle(bc.OverlayFactoryClient_t* p)
        {
            mPtr = p;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool A_0)
        {
            if (A_0)
            {
                ReleaseOnDispose();
            }
            else
                ReleaseOnFinalize();
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void Reset()
        {
            Reset(null);
        }
    };

    unsafe internal partial class JnxOverlayDataHandle : System.IDisposable
    {
        private static void* mcFinalizedPtr;
        private gdb.JnxOverlayData_t* mPtr;

        static JnxOverlayDataHandle()
        {
            mcFinalizedPtr = (void*)(-1);
        }

        /// <summary>
        /// Starts with a null pointer; no constructor here takes a pointer for this class.
        /// </summary>
        public JnxOverlayDataHandle()
        {
            mPtr = null;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool A_0)
        {
            if (A_0)
            {
                ReleaseOnDispose();
            }
            else
                ReleaseOnFinalize();
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void Reset()
        {
            Reset(null);
        }
    };

    unsafe internal partial class JnxOverlayDataIdHandle : System.IDisposable
    {
        private static void* mcFinalizedPtr;
        private gdb.JnxOverlayDataId_t* mPtr;

        static JnxOverlayDataIdHandle()
        {
            mcFinalizedPtr = (void*)(-1);
        }

        /// <summary>
        /// This class has two constructors: this one adopts the given pointer, and the
        /// parameterless one below starts with null.
        /// </summary>
        public JnxOverlayDataIdHandle(gdb.JnxOverlayDataId_t* p)
        {
            mPtr = p;
        }

        public JnxOverlayDataIdHandle()
        {
            mPtr = null;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool A_0)
        {
            if (A_0)
            {
                ReleaseOnDispose();
            }
            else
                ReleaseOnFinalize();
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void Reset()
        {
            Reset(null);
        }

        /// <summary>
        /// A truth test on the handle: it returns _safe_true when mPtr is non-null and _safe_false
        /// when mPtr is null.
        /// </summary>
        public string op_Implicit()
        {
            return ((mPtr != null) ? msclr._detail_class._safe_true : msclr._detail_class._safe_false);
        }
        /// <summary>
        /// The inverse of the test above: true exactly when mPtr is null.
        /// </summary>
        public bool op_LogicalNot()
        {
            return ((mPtr == null) ? true : false);
        }
    };

    unsafe internal partial class DatabaseHandle : System.IDisposable
    {
        private static void* mcFinalizedPtr;
        private gdb.Database_t* mPtr;

        static DatabaseHandle()
        {
            mcFinalizedPtr = (void*)(-1);
        }

        /// <summary>
        /// Like JnxOverlayDataIdHandle, this class can be built with a given pointer or, through
        /// the parameterless constructor, with null.
        /// </summary>
        public DatabaseHandle(gdb.Database_t* p)
        {
            mPtr = p;
        }

        public DatabaseHandle()
        {
            mPtr = null;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool A_0)
        {
            if (A_0)
            {
                ReleaseOnDispose();
            }
            else
                ReleaseOnFinalize();
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void Reset()
        {
            Reset(null);
        }
    };

    unsafe internal partial class RegionHandle : System.IDisposable
    {
        private static void* mcFinalizedPtr;
        private geo.Region_t* mPtr;

        static RegionHandle()
        {
            mcFinalizedPtr = (void*)(-1);
        }

        /// <summary>
        /// The only constructor here adopts a pointer, so an instance made through it holds
        /// whatever pointer its creator passed.
        /// </summary>
        public RegionHandle(geo.Region_t* p)
        {
            mPtr = p;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool A_0)
        {
            if (A_0)
            {
                ReleaseOnDispose();
            }
            else
                ReleaseOnFinalize();
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void Reset()
        {
            Reset(null);
        }
    };

    unsafe internal partial class JnxFileHandle : System.IDisposable
    {
        private static void* mcFinalizedPtr;
        private jnx.File_t* mPtr;

        static JnxFileHandle()
        {
            mcFinalizedPtr = (void*)(-1);
        }

        /// <summary>
        /// Built with a null pointer, the same way as SubscriptionInfoHandle below.
        /// </summary>
        public JnxFileHandle()
        {
            mPtr = null;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool A_0)
        {
            if (A_0)
            {
                ReleaseOnDispose();
            }
            else
                ReleaseOnFinalize();
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void Reset()
        {
            Reset(null);
        }
    };

    unsafe internal partial class SubscriptionInfoHandle : System.IDisposable
    {
        private static void* mcFinalizedPtr;
        private Standard.SubscriptionInfoList* mPtr;

        static SubscriptionInfoHandle()
        {
            mcFinalizedPtr = (void*)(-1);
        }

        public SubscriptionInfoHandle()
        {
            mPtr = null;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool A_0)
        {
            if (A_0)
            {
                ReleaseOnDispose();
            }
            else
                ReleaseOnFinalize();
        }
        public void Dispose()
        {
            Dispose(true);
            GC.SuppressFinalize(this);
        }

        public void Reset()
        {
            Reset(null);
        }
    };
}

//============================================================================
//                           END OF FILE
//============================================================================
