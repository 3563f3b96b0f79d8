/*
 * A 92-byte native struct with a nested proxy class that lets managed code pass display-group
 * selection changes to a native GdbDisplayLayer_t through Module1.HandleDisplayGroupChanged.
 */
namespace bc
{
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 92)]
internal struct GdbDisplayLayer_t
	{
	public class delegate_proxy_type
		{
		public unsafe delegate_proxy_type( GdbDisplayLayer_t* pNativeTarget )
			{
			this.m_p_native_target = pNativeTarget;
			} // delegate_proxy_type
		/// <summary>
		/// After detach, any further HandleDisplayGroupSelectionChanged call throws instead of
		/// reaching the native target.
		/// </summary>
		public unsafe void detach()
			{
			this.m_p_native_target = null;
			} // detach
		public unsafe void HandleDisplayGroupSelectionChanged( DisplayGroup_t arg0 )
			{
			if ( this.m_p_native_target == null )
				{
				throw new ArgumentNullException( "Delegate call failed: Native sink was not attached or has already detached from the managed proxy (m_p_native_target == NULL). Hint: see if native sink was destructed or not constructed properly" );
				} // if
			Module1.HandleDisplayGroupChanged( this.m_p_native_target, arg0 );
			} // HandleDisplayGroupSelectionChanged
		/// <summary>
		/// Cleared by detach; a null value here makes the handler throw.
		/// </summary>
		private unsafe GdbDisplayLayer_t* m_p_native_target;
		} // delegate_proxy_type
	} // GdbDisplayLayer_t
} // bc
