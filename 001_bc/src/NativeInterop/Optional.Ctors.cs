namespace NativeInterop
{
    // Copies and accessors of the optional values: a copy owns its own allocation, so changing
    // or disposing one leaves the other as it was; Value() is null while the value is unknown.

    partial class OptionalInt
    {
        public unsafe OptionalInt(OptionalInt aOther)
        {
            this.mValue = null;
            this.Assign(aOther);
        }

        public unsafe int* Value()
        {
            return this.mValue;
        }
    }

    partial class OptionalDouble
    {
        public unsafe OptionalDouble(OptionalDouble aOther)
        {
            this.mValue = null;
            if (aOther.IsKnown())
            {
                this.Value(aOther.mValue);
            }
        }

        public unsafe double* Value()
        {
            return this.mValue;
        }
    }

    partial class OptionalBool
    {
        public unsafe OptionalBool(OptionalBool aOther)
        {
            this.mValue = null;
            if (aOther.IsKnown())
            {
                this.Value(aOther.mValue);
            }
        }

        public unsafe bool* Value()
        {
            return this.mValue;
        }

        /// <summary>
        /// Keeps the allocation of a known value, so pointers handed out before stay valid.
        /// </summary>
        public unsafe void Value(bool* aValue)
        {
            if (this.mValue == null)
            {
                this.mValue = (bool*)Module1.@new(1u);
            }
            *this.mValue = *aValue;
        }
    }

    partial class OptionalTime
    {
        public unsafe OptionalTime(OptionalTime aOther)
        {
            this.mValue = null;
            if (aOther.IsKnown())
            {
                this.Value(aOther.mValue);
            }
        }

        public unsafe App.Core.Time_t* Value()
        {
            return this.mValue;
        }

        /// <summary>
        /// The native time is one 8-byte value; a known value keeps its allocation.
        /// </summary>
        public unsafe void Value(App.Core.Time_t* aValue)
        {
            if (this.mValue == null)
            {
                this.mValue = (App.Core.Time_t*)Module1.@new(8u);
            }
            *(long*)this.mValue = *(long*)aValue;
        }
    }

    partial class OptionalTimeSpan
    {
        public unsafe OptionalTimeSpan(OptionalTimeSpan aOther)
        {
            this.mValue = null;
            if (aOther.IsKnown())
            {
                this.Value(aOther.mValue);
            }
        }

        public unsafe App.Core.TimeSpan_t* Value()
        {
            return this.mValue;
        }

        /// <summary>
        /// The span is one double of seconds; a known value keeps its allocation.
        /// </summary>
        public unsafe void Value(App.Core.TimeSpan_t* aValue)
        {
            if (this.mValue == null)
            {
                this.mValue = (App.Core.TimeSpan_t*)Module1.@new(8u);
            }
            *(double*)this.mValue = *(double*)aValue;
        }
    }
}
