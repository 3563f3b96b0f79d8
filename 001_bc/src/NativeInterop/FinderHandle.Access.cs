namespace NativeInterop
{
    internal partial class FinderHandle
    {
        /// <summary>The native finder held, or null.</summary>
        public unsafe Native.AddressFindComponentFinderIntf_t* op_MemberSelection()
        {
            return this.mPtr;
        }
    }
}
