namespace NativeInterop
{
   internal partial class WaypointHandle
   {
      /// <summary>
      /// The id the handle holds (null when empty), as the code's casts read it.
      /// </summary>
      public static unsafe explicit operator gdb.WaypointId_t*(WaypointHandle aHandle)
      {
         return aHandle.mPtr;
      }
   }
}
