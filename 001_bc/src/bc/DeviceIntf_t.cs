namespace bc
{
	internal interface DeviceIntf_t
	{
		bool SupportsSendingGeotaggedPhotos
		{ 
			get; 
		}

		bool SupportsReceivingGeotaggedPhotos
		{ 
			get; 
		}

		bool SupportsReceivingKmlOverlays
		{ 
			get; 
		}

		bool SupportsReceivingJnxOverlays
		{ 
			get; 
		}

		bool SupportsLinkedPhotos
		{ 
			get; 
		}

		bool SupportsSendingTracks
		{ 
			get; 
		}

		bool SupportsMapTransfer
		{ 
			get; 
		}

		bool SupportsReceiveAdventureLog
		{ 
			get; 
		}

		bool SupportsReceiveGeocacheVisits
		{ 
			get; 
		}

		bool SupportsSendingWaypoints
		{ 
			get; 
		}

		bool SupportsUserDataSync
		{ 
			get; 
		}

		bool SupportsAdmFiles
		{ 
			get; 
		}

		/// <summary>
		/// Capabilities is a settable native pointer, while every Supports flag is read-only.
		/// </summary>
		unsafe Standard.CapabilityList *Capabilities
		{ 
			get;
			set;
		}

		/// <summary>
		/// HasUnitId, HasSoftwareVersion and HasPartNumber pair with UnitId, SoftwareVersion and
		/// PartNumber, which are methods, not properties.
		/// </summary>
		bool HasUnitId
		{ 
			get; 
		}

		bool HasSoftwareVersion
		{ 
			get; 
		}

		bool HasPartNumber
		{ 
			get; 
		}

		/// <summary>
		/// Product name of the device or archive file (GPS, DAKar, etc.)
		/// </summary>
		string Name
		{ 
			get; 
		}

		/// <summary>
		/// Name of the device or archive file (D2, e-560C, etc.)
		/// </summary>
		string DeviceName
		{ 
			get; 
			set; 
		}

		string ShortName
		{ 
			get; 
		}

		/// <summary>
		/// The value of the device's Id.  Used to create unique control list ids for devices.
		/// </summary>
		string DeviceId
		{
			get;
			set;
		}

		/// <summary>
		/// The value the device's parent's Id.  Used to create unique control list ids for device's children (eg, archives)
		/// </summary>
		string ParentDeviceId
		{
			get;
			set;
		}

		uint UnitId();

		/// <summary>
		/// Returns ushort, so the value is limited to 0 through 65535.
		/// </summary>
		ushort SoftwareVersion();

		string PartNumber();
	}
}
