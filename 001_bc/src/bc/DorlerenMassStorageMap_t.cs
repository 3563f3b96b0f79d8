/*
 * A map device that reports both a unit id and a software version, each taken from a private
 * field. Its Dispose adds no step of its own to the base class's disposal.
 */
namespace bc
{
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;

	internal class DorlerenMassStorageMap_t : MapDevice_t
	{
		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			if (A_0)
			{
				try
				{
				}
				finally
				{
					base.Dispose(A_0);
				}
			}
			else
			{
				base.Dispose(A_0);
			}
		}

		/// <summary>
		/// Both Has properties return true, so callers may always ask for UnitId and
		/// SoftwareVersion.
		/// </summary>
		public override bool HasUnitId
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return true;
			}
		}

		public override bool HasSoftwareVersion
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return true;
			}
		}

		public override uint UnitId()
		{
			return this.mUnitId;
		}

		public override ushort SoftwareVersion()
		{
			return this.mSoftwareVersion;
		}

		private uint mUnitId;
		private ushort mSoftwareVersion;
		private string mXmlFilePath;
	}
}
