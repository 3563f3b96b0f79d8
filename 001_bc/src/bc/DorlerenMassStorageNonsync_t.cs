/*
 * A mass storage device of type MassStorageNonsync_v that owns a native sync transfer object and
 * two native user data buffers, one per direction. CreateTransferAlgorithm must run first, because
 * PrepareForReceive and PrepareForSend build their buffers from that transfer, and the send buffer
 * also reads the device's database. The Start methods then read the prepared buffer's file range.
 * An empty range completes at once; otherwise the native file transfer starts. The Finished
 * methods free the buffer of their direction before handing over to the base class.
 */
namespace bc
{
	using gdx;
	using Microsoft.Win32.SafeHandles;
	using System;
	using System.Collections.Generic;
	using System.Runtime.ExceptionServices;
	using System.Runtime.InteropServices;

	internal partial class DorlerenMassStorageNonsync_t : DorlerenMassStorage_t
	{
		private readonly NativeInterop.DeviceObserver mDeviceObserver;
		private readonly NativeInterop.SyncTransferHandle mTransferAlgorithm;
		private readonly NativeInterop.UserDataBuffer mReceivingUserData;
		private readonly NativeInterop.UserDataBuffer mSendingUserData;
		private List<string> mGpxReceiveLocations;


		/// <summary>
		/// The receive buffer of the finished transfer is freed, as the send buffer is when sending
		/// ends.
		/// </summary>
		private unsafe void FinishedReceivingImpl()
		{
		    this.mReceivingUserData.Reset(null);
		}

		/// <summary>
		/// The transfer algorithm, made on this device, goes before the device does.
		/// </summary>
		private unsafe void ReleaseResources()
		{
		    this.mTransferAlgorithm.Reset(null);
		}

		[HandleProcessCorruptedStateExceptions]
		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
		{
			// In managed disposal the native transfer is released before the base is disposed, and
			// the nested finally blocks dispose each holder even if an earlier step throws.
			if (A_0)
			{
				try
				{
					this.ReleaseResources();
				}
				finally
				{
					try
					{
						base.Dispose(A_0);
					}
					finally
					{
						try
						{
							((IDisposable) this.mSendingUserData).Dispose();
						}
						finally
						{
							try
							{
								((IDisposable) this.mReceivingUserData).Dispose();
							}
							finally
							{
								try
								{
									((IDisposable) this.mTransferAlgorithm).Dispose();
								}
								finally
								{
									((IDisposable) this.mDeviceObserver).Dispose();
								}
							}
						}
					}
				}
			}
			else
			{
				// On the finalizer path only the base class's disposal runs; none of the holders
				// is touched.
				base.Dispose(A_0);
			}
		}

		public override bool CanCreateData
		{
			[return: MarshalAs(UnmanagedType.U1)]
			get
			{
				return true;
			}
		}

		public override DeviceType_t DeviceType()
		{
			return DeviceType_t.MassStorageNonsync_v;
		}

		/// <summary>
		/// Success and error paths free the receive buffer the same way, before the base class's
		/// handling.
		/// </summary>
		public override void FinishedReceiving()
		{
			this.FinishedReceivingImpl();
			base.FinishedReceiving();
		}

		public override void FinishedReceivingWithError()
		{
			this.FinishedReceivingImpl();
			base.FinishedReceivingWithError();
		}

		public override unsafe void FinishedSending()
		{
			this.mSendingUserData.Reset(null);
			base.FinishedSending();
		}

		public override unsafe void FinishedSendingWithError()
		{
			this.mSendingUserData.Reset(null);
			base.FinishedSendingWithError();
		}

		protected override unsafe void CreateTransferAlgorithm()
		{
			bool flag = false;
			SyncTransfer_t* strPtr2;
			// Raw memory of 0x90 bytes is allocated, and the sync transfer is then constructed in
			// it. If the construction throws, flag stays false and the finally block deletes that
			// memory. A null allocation leaves strPtr2 null.
			SyncTransfer_t* strPtr = (SyncTransfer_t*) Module1.@new(0x90);
			try
			{
				if (strPtr != null)
				{
					strPtr2 = Module1.ConstructSyncTransfer(strPtr, this);
					flag = true;
				}
				else
				{
					strPtr2 = null;
					flag = true;
				}
			}
			finally
			{
				if (!flag)
				{
					Module1.delete((void*) strPtr);
				}
			}
			// The holder takes the new transfer and replaces any one it held before.
			this.mTransferAlgorithm.Reset(strPtr2);
		}

		protected override unsafe GpsDataTransfer_t* TransferAlgorithm()
		{
			// Returns the held pointer cast to its base transfer type; the holder keeps ownership.
			return (GpsDataTransfer_t*) NativeInterop.SyncTransferHandle.op_PointerDereference(this.mTransferAlgorithm);
		}

		/// <summary>
		/// The transfer picks what to receive from the device and what to send from this device's
		/// database; each buffer is replaced, freeing the one of the previous transfer.
		/// </summary>
		protected override unsafe void PrepareForReceive()
		{
			this.mReceivingUserData.Reset(Module1.CreateReceiveUserData(this.TransferAlgorithm()));
		}

		protected override unsafe void PrepareForSend()
		{
			this.mSendingUserData.Reset(Module1.CreateSendUserData(this.TransferAlgorithm(), this.GdbDatabase()));
		}

		protected override unsafe void StartReceiveTransfer()
		{
			// When no receive buffer is held, nothing starts and no completion is signalled.
			if (!this.mReceivingUserData.op_LogicalNot())
			{
				Standard.NativeBufferRange* selectedFiles = this.mReceivingUserData.op_MemberSelection();
				// The range's first two ints are compared; equal values, such as 5 and 5, mean no
				// file is selected.
				int* bounds = (int*) selectedFiles;
				if (bounds[0] == bounds[1])
				{
					// An empty receive completes through BeginInvoke on the main window, so
					// FinishedReceiving runs later on the UI thread, not inside this call.
					Module1.GetApplication().MainWindowHandle.BeginInvoke(new cr.FinishedReceiving_t(this.FinishedReceiving));
				}
				else
				{
					Module1.StartFileTransfer(this.mTransferAlgorithm.op_MemberSelection(), NativeInterop.UserDataBuffer.op_PointerDereference(this.mReceivingUserData), XferDirection_t.eReceiving, false);
				}
			}
		}

		protected override unsafe void StartSendTransfer()
		{
			// The buffer is read without checking that it is held, so PrepareForSend must have run
			// first.
			Standard.NativeBufferRange* selectedFiles = this.mSendingUserData.op_MemberSelection();
			int* bounds = (int*) selectedFiles;
			if (bounds[0] == bounds[1])
			{
				// An empty send completes within this call, freeing the send buffer at once.
				this.FinishedSending();
			}
			else
			{
				Module1.StartFileTransfer(this.mTransferAlgorithm.op_MemberSelection(), NativeInterop.UserDataBuffer.op_PointerDereference(this.mSendingUserData), XferDirection_t.eSending, true);
			}
		}
	}
}
