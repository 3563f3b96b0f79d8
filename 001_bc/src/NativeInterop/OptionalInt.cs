/*
 * Holds an int that may be unknown, kept in a 4-byte cell from Module1.@new; a null pointer means
 * unknown. Value(int*) overwrites the cell in place or allocates one. Assign brings another
 * OptionalInt's state into this one by value, and Equals compares only when a value is known.
 * MakeUnknown and Dispose free the cell and return the object to the unknown state.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace NativeInterop
{
    internal partial class OptionalInt : IDisposable
    {
        private unsafe int* mValue;

        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool IsKnown()
        {
            int* unsafePtr = this.mValue;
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

        public unsafe OptionalInt()
        {
            this.mValue = null;
        }

        public unsafe OptionalInt(int* aValue)
        {
            // Copies *aValue into a fresh cell; a null allocation result leaves the object
            // unknown.
            int* ptr = (int*) Module1.@new(4u);
            int* result;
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

        [SpecialName]
        public unsafe OptionalInt op_Assign(int* rhs)
        {
            this.Value(rhs);
            return this;
        }

        /// <summary>
        /// Takes over rhs's state without sharing its cell, so the two objects keep separate
        /// storage afterwards.
        /// </summary>
        [SpecialName]
        public OptionalInt op_Assign(OptionalInt rhs)
        {
            this.Assign(rhs);
            return this;
        }

        public unsafe void Value(int* aValue)
        {
            int* ptr = this.mValue;
            int num;
            if (ptr == null)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            // Known: write in place without allocating.
            if ((byte) num != 0)
            {
                *ptr = *aValue;
            }
            else
            {
                int* ptr2 = (int*) Module1.@new(4u);
                int* result;
                if (ptr2 != null)
                {
                    *ptr2 = *aValue;
                    result = ptr2;
                }
                else
                {
                    result = null;
                }
                this.mValue = result;
            }
        }

        /// <summary>
        /// Unknown never equals anything. For example, stored 5 with *rhs 5 gives true, while
        /// unknown with *rhs 5 gives false.
        /// </summary>
        [return: MarshalAs(UnmanagedType.U1)]
        public unsafe bool Equals(int* rhs)
        {
            int* ptr = this.mValue;
            int num;
            if (ptr == null)
            {
                num = 0;
            }
            else
            {
                num = 1;
            }
            if ((byte) num != 0)
            {
                return (byte) ((*this.Value() == *rhs) ? 1 : 0) != 0;
            }
            return false;
        }

        private unsafe void Assign(OptionalInt rhs)
        {
            // Assigning an object to itself changes nothing.
            if (this != rhs)
            {
                int* ptr = rhs.mValue;
                int num;
                if (ptr == null)
                {
                    num = 0;
                }
                else
                {
                    num = 1;
                }
                // If rhs is known, its value is written into this object's own cell. If rhs is
                // unknown, this object drops its value too, so both end up unknown.
                if ((byte) num != 0)
                {
                    this.Value(ptr);
                }
                else
                {
                    this.MakeUnknown();
                }
            }
        }
    }
}
