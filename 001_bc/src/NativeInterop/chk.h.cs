/*
 * Managed wrappers that each hold one raw native pointer in mPtr and follow the standard dispose
 * pattern. Dispose() runs Dispose(true), which calls DestroyPointer, and then suppresses
 * finalization; the finalizer runs Dispose(false), which calls FinalizePointer instead.
 * DeviceObserver, SyncTransferHandle and UserDataBuffer start empty and can be emptied again
 * through Reset, and UserDataBuffer can also adopt a pointer and hand it back through Release.
 * AdventureRef increments a native reference count whenever it is built around a non-null
 * adventure. SharedPtr is a 4-byte native value layout with a destroy hook and a move that
 * transfers its stored pointer.
 */
using System;
using System.Runtime.InteropServices;

namespace NativeInterop
{
    partial class DeviceObserver : IDisposable
    {
        #region public methods
        public unsafe DeviceObserver()
        {
            mPtr = null; 
        }
        
        /// <summary>
        /// Passes null to the pointer-taking Reset overload.
        /// </summary>
        public unsafe void Reset()
        {
            Reset(null);
        }
        /// <summary>
        /// The attribute lets corrupted-state exceptions such as access violations reach this
        /// method on .NET Framework. The disposing flag chooses DestroyPointer for an explicit
        /// Dispose call and FinalizePointer when running from the finalizer.
        /// </summary>
        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DestroyPointer();
            }
            else
            {
                FinalizePointer();
            }
        }
        public void Dispose()
        {
            Dispose(true);
            // Suppressing finalization after Dispose(true) stops the finalizer from later running
            // FinalizePointer on the same object.
            GC.SuppressFinalize(this);
        }
        #endregion
        #region private methods
        ~DeviceObserver()
        {
            Dispose(false);
        }
        #endregion

        #region private data

        unsafe bc.UserDataObserver_t* mPtr;

        /// <summary>
        /// Shared by every instance of the class and assigned once in the static constructor.
        /// </summary>
        static unsafe void* mcFinalizedPtr;
        #endregion

        #region static constructor

        unsafe static DeviceObserver()        
        { 
        
            // An all-ones address, which can never compare equal to null.
            mcFinalizedPtr = (void*)-1;

        }
        #endregion
    
    } // class

    partial class SyncTransferHandle : IDisposable
    {
        #region public methods

        public unsafe SyncTransferHandle()
        {
            mPtr = null;
        }

        public unsafe void Reset()
        {
            Reset(null);
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DestroyPointer();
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

        #endregion
        #region private methods

        ~SyncTransferHandle()
        {
            Dispose(false);
        }
        #endregion

        #region private data

        unsafe bc.SyncTransfer_t* mPtr;

        static unsafe void* mcFinalizedPtr;

        #endregion

        #region static constructor

        unsafe static SyncTransferHandle()
        {

            mcFinalizedPtr = (void*)-1;

        }
        #endregion

    } // class

    partial class UserDataBuffer : IDisposable
    {
        #region public methods

        public unsafe UserDataBuffer(Standard.NativeBufferRange* p)
        {
            mPtr = p;
        }

        public unsafe UserDataBuffer()
        {
            mPtr = null;
        }

        /// <summary>
        /// Hands the range to the caller and clears the field, so this wrapper no longer holds it.
        /// For example, calling Release twice returns the pointer and then null.
        /// </summary>
        public unsafe Standard.NativeBufferRange* Release()
        {
            Standard.NativeBufferRange* tmp = mPtr;
            mPtr = null;
            return tmp;
        }
        public unsafe void Reset()
        {
            Reset(null);
        }

        [System.Runtime.CompilerServices.SpecialName]
        public unsafe bool op_LogicalNot()
        {
            // True exactly when no range is held, as after the parameterless constructor or after
            // Release.
            return mPtr == null ? true : false;
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DestroyPointer();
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

        #endregion

        #region private methods

        ~UserDataBuffer()
        {
            Dispose(false);
        }
        #endregion

        #region private data

        unsafe Standard.NativeBufferRange* mPtr;

        static unsafe void* mcFinalizedPtr;


        #endregion

        #region static constructor

        unsafe static UserDataBuffer()
        {

            mcFinalizedPtr = (void*)-1;

        }
        #endregion

    } // class

    partial class AdventureRef : IDisposable
    {
       #region public methods

        /// <summary>
        /// Shares rhs's pointer and then takes its own count through Init, so each wrapper accounts
        /// for one reference. Copying a wrapper that holds null leaves every count untouched.
        /// </summary>
        public unsafe AdventureRef(AdventureRef rhs)
        {
            mPtr = rhs.mPtr;
            Init();
        }
        public unsafe AdventureRef(adv.Adventure_t* p)
        {
            mPtr = p;
            Init();
        }

        /// <summary>
        /// Returns the raw pointer without touching the count, so the caller gets no reference of
        /// its own.
        /// </summary>
        public unsafe adv.Adventure_t* Get()
        {
            return mPtr;
        }

        #endregion
        #region private methods

        /// <summary>
        /// Increments the thread-safe counter that sits RefCounterOffset (8) bytes into the native
        /// adventure. A null pointer is skipped.
        /// </summary>
        private unsafe void Init()
        {
            adv.Adventure_t* t = mPtr;
            if (t != null)
            {
                Module1.IncrementRefCount((App.Core.ThreadSafeRefCounter_t*)((byte*)t + RefCounterOffset));
            }
        }

        [System.Runtime.ExceptionServices.HandleProcessCorruptedStateExceptions]
        protected virtual void Dispose(bool disposing)
        {
            if (disposing)
            {
                DestroyPointer();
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
        #endregion

        #region private data

        /// <summary>
        /// Byte offset of the counter inside adv.Adventure_t, which must match the native layout.
        /// </summary>
        private const int RefCounterOffset = 8;

        unsafe adv.Adventure_t* mPtr;

        #endregion

        #region alternate constructors

        /// <summary>
        /// Reads the adventure pointer from the first pointer-sized field of the handle and then
        /// counts a reference like the other constructors. Because p is dereferenced, it must not
        /// be null.
        /// </summary>
        public unsafe AdventureRef(App.Core.NativeHandle5* p)
        {
            mPtr = *(adv.Adventure_t**)p;
            Init();
        }

        #endregion
    } // class
} // namespace

namespace App.Core
{
    [StructLayout(LayoutKind.Sequential, Size=4)]
    [System.Runtime.CompilerServices.NativeCppClass]
    // Complier generated value structure.
    internal unsafe struct SharedPtr
    {
        #region public methods
        /// <summary>
        /// Hands the struct's own address to Module1.DestroyArk as a Standard.NativeOwner.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void DestroyNative(SharedPtr* pThis)
        {
            Module1.DestroyArk((Standard.NativeOwner*)pThis);
        }
        #endregion
        #region alternate constructors
        /// <summary>
        /// The pointer in aRhs is read before aRhs is cleared, so a self-move survives. With pThis
        /// equal to aRhs, tmp saves the pointer, the field is nulled, and then tmp is written back.
        /// </summary>
        [System.Runtime.CompilerServices.SpecialName]
        public static unsafe void MoveFrom(SharedPtr* pThis, SharedPtr* aRhs)
        {
            // prevent use of releasing reference after move.
            Standard.NativeBufferRange* tmp = *(Standard.NativeBufferRange**)aRhs;
            *(Standard.NativeBufferRange**)aRhs = null;

            *(Standard.NativeBufferRange**)pThis = tmp;
        }
        #endregion
    
    } // class
} // namespace
