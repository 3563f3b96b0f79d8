// Native C++ types that 001_bc uses only through pointers (or by value as raw native memory).
// Size rule: the largest offset the code reads or writes through a pointer to the type plus that
// field's size, the element stride the code steps by, or the byte count of an @new(N) cast to it;
// where the code shows none of these, Size = 1. The comment beside each type says what was seen.
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace gdx
{
	internal enum Capability_t { eSendWaypoints, eSendTracks, eSendMaps, eSendMapsToCard, eSendGeotaggedPhotos, eSendFitLocations, eReceiveGeotaggedPhotos, eReceiveSonarRecordings, eReceiveKmlOverlays, eReceiveJnxOverlays, eReceiveAdventureLog, eReceiveGeocacheVisits, eLinkedPhotos, eUserDataSync } // the code shows no values: each name its own, in order
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct CardMapLocations_t { }
	[StructLayout(LayoutKind.Sequential, Size = 732), NativeCppClass] // stride 732, Module1.Containers.cs:841
	internal partial struct DeviceRegistry_t { }
	internal enum DeviceType_t { DeviceTypeGps = 0, DeviceTypeMassStorage = 1, eDorlerenMassStorage = 1, DeviceTypeMtp = 2, deviceMtp = 2, DeviceTypeMtpNonsync = 3, deviceType_CompactFlash_k = 4, MassStorageNonsync_v = 5, eS1Main = 6 } // names that the code uses for the same thing share a value
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Device_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct DorlerenDeviceFileIntf_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct DorlerenMassStorage_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct DorlerenMtpDevice_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct GpsDataTransfer_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct InvalidDorlerenMtpDevice_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct LegacyCloudDevice_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct MtpRemovableMedia_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct MultiFileDbObserver_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct RemovableMedia_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct SmartDevices_t { }
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct UsbGps_t { }
	internal enum UserDataTransferType_t { eAdm } // the code shows no values
	internal enum XferDirection_t { XferDirectionReceive = 0, eReceive = 0, eReceiving = 0, xferDirection_Receive_k = 0, SyncToHost = 0, XferDirectionSend = 1, eSend = 1, eSending = 1, xferDirection_Send_k = 1, SyncToDevice = 1 } // names that the code uses for the same thing share a value
}

namespace gdx.Card
{
	[StructLayout(LayoutKind.Sequential, Size = 1), NativeCppClass] // nothing shown
	internal partial struct Install_t { }
}
