/*
 * Holds a double that may be unknown, in an 8-byte cell from Module1.@new that Module1.delete
 * releases. A null pointer is the unknown state. Value(double*) writes into the existing cell when
 * one is known and otherwise allocates one, so repeated assignments reuse a single cell until
 * MakeUnknown or Dispose frees it.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeInterop
{
    internal partial class OptionalDouble : IDisposable
    {
        private unsafe double* mValue;

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsKnown()
        {
            double* unsafePtr = this.mValue;
            int num;
            if (unsafePtr == null)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            return (byte) num != 0;
        }

        public unsafe void MakeUnknown()
        {
            Module1.delete((void*) this.mValue);
            this.mValue = null;
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                this.MakeUnknown();
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
        }

        public unsafe OptionalDouble(double* aValue)
        {
            // Copies the pointed-to value, not the pointer, so aValue stays the caller's; if the
            // allocation returns null, the object starts unknown.
            double* ptr = (double*) Module1.@new(8u);
            double* result;
            if (ptr != null)
            {
                *ptr = *aValue;
                result = ptr;
            }
            else
            {
                result = null;
            }
            this.mValue = result;
        }

        public unsafe OptionalDouble()
        {
            this.mValue = null;
        }

        /// <summary>
        /// Returns this so assignments can chain, with the same reuse-or-allocate rule as Value.
        /// </summary>
        [SpecialName]
        public unsafe OptionalDouble op_Assign(double* rhs)
        {
            this.Value(rhs);
            return this;
        }

        public unsafe void Value(double* aValue)
        {
            double* array = this.mValue;
            int num;
            if (array == null)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            // Known: overwrite in place, so no new cell is allocated.
            if ((byte) num != 0)
            {
                *array = *aValue;
            }
            else
            {
                double* ptr = (double*) Module1.@new(8u);
                double* result;
                if (ptr != null)
                {
                    *ptr = *aValue;
                    result = ptr;
                }
                else
                {
                    result = null;
                }
                this.mValue = result;
            }
        }
    }
}
