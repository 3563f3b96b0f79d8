namespace bc
{
	// Vehicle of an activity profile; its value is the vehicle's id in the profile drop-down.
	internal enum ProfileVehicleType_t
	{
	}
}
