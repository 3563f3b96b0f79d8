namespace bc
{
    internal partial class TrackTag_t
    {
        /// <summary>
        /// The id of the track the tag stands for, as WaypointTag_t.Id for waypoints.
        /// </summary>
        public unsafe gdb.TrackId_t* Id
        {
            get { return NativeInterop.NativeTrackHandle.op_PointerDereference(mId); }
        }
    }
}
